using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	// An activated ability of a card (or planeswalker) that is played by putting it on a gem of the board: matching that gem activates it.
	// Its AbilityData's filter tells the gem colours, the suspend turns (Count), the amount of gems (Power), the shield (Toughness), trapped (Counters) and adapt (ConvertedCost).
	public class ActivatedAbility : CoreMonoBehaviour
	{
		private Ability m_pAbility;
		private int m_iCooldown;
		private int m_iCountdown;

		public Ability Ability
		{
			get { return m_pAbility; }
			set
			{
				m_pAbility = value;
				ResetCountdown();
			}
		}

		private FilterData Filter
		{
			get { return m_pAbility != null && m_pAbility.Data != null ? m_pAbility.Data.Filter : null; }
		}

		public List<GemType> GemTypes
		{
			get
			{
				if (Filter == null || Filter.ManaColorFilter == null)
				{
					return new List<GemType>();
				}
				return Gem.ManaColorToGemTypesList(Filter.ManaColorFilter.ManaColors);
			}
		}

		public int Amount
		{
			get { return Mathf.Max(1, GetValue(Filter != null ? Filter.Power : null)); }
		}

		public int Shield
		{
			get { return GetValue(Filter != null ? Filter.Toughness : null); }
		}

		public bool IsTrapped
		{
			get { return GetValue(Filter != null ? Filter.Counters : null) > 0; }
		}

		public bool IsAdapted
		{
			get { return GetValue(Filter != null ? Filter.ConvertedCost : null) > 0; }
		}

		public bool HasCountdown
		{
			get { return GetValue(Filter != null ? Filter.Count : null) > 0; }
		}

		public int Countdown
		{
			get { return m_iCountdown; }
		}

		public bool IsCountdownComplete
		{
			get { return HasCountdown && m_iCountdown <= 0; }
		}

		public int Cooldown
		{
			get { return m_iCooldown; }
			set { m_iCooldown = Mathf.Max(0, value); }
		}

		public bool IsOnCooldown
		{
			get { return m_iCooldown > 0; }
		}

		public void SubtractCooldown(int iAmount)
		{
			Cooldown = m_iCooldown - iAmount;
		}

		public void SubtractCountdown(int iAmount)
		{
			m_iCountdown = Mathf.Max(0, m_iCountdown - iAmount);
		}

		public void ResetCountdown()
		{
			m_iCountdown = GetValue(Filter != null ? Filter.Count : null);
		}

		private static int GetValue(ComparisonValue pValue)
		{
			return pValue != null ? pValue.Value : 0;
		}
	}
}
