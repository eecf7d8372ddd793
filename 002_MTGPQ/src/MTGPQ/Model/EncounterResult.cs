/*
 * Holds what one encounter yields: currency and experience earned, mastered card ids, the next
 * encounter and player progress parameters, all filled in through public setters.
 */
using MTGPQ.Controller;
using System.Collections.Generic;

namespace MTGPQ.Model
{
	public class EncounterResult
	{
		public EncounterResult()
		{
		}

		public int SoftCurrencyEarned
		{
			get; set; 
		}
		
		public int HardCurrencyEarned
		{
			get; set; 
		}
		
		public int EliteCurrencyEarned
		{
			get; set; 
		}
		
		public int ExperienceEarned
		{
			get; set; 
		}
		
		public Encounter NextEncounter 
		{
			get; set; 
		}
		
		public List<int> MasteredCardIds
		{
			get; set;
		}

		public PlayerProgressParameters PlayerProgressParameters
		{
			get; set; 
		}
	}
}
