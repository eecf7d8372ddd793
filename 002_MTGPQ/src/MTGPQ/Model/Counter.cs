/*
 * Immutable power and toughness pair: both values are set once in the constructor and only read
 * afterward, and the class is marked Serializable.
 */
using System;


using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Selectors;

namespace MTGPQ.Model
{
	[Serializable]
	public class Counter
	{
		#region Member Variables

		private int _power;

		private int _toughness;
		#endregion

		public Counter(int power, int toughness)
		{
			_power = power;
			_toughness = toughness;
		}
		
		public int Power
		{
			get
			{
				return _power;
			}
		}
		
		public int Toughness
		{
			get
			{
				return _toughness;
			}
		}
	}
}
