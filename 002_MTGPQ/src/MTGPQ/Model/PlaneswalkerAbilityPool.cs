using UnityEngine;

namespace MTGPQ.Model
{
	// A planeswalker's loyalty: gained from planeswalker gems, spent on its abilities, never above Max (its dearest ability's cost)
	public class PlaneswalkerAbilityPool
	{
		private int _accumulated;
		private int _max;

		public PlaneswalkerAbilityPool(int iMax)
		{
			_max = iMax;
		}

		public int Accumulated
		{
			get { return _accumulated; }
		}

		public int Max
		{
			get { return _max; }
			set
			{
				_max = value;
				_accumulated = Mathf.Min(_accumulated, _max);
			}
		}

		public void AddMana(int iAmount)
		{
			_accumulated = Mathf.Clamp(_accumulated + iAmount, 0, _max);
		}

		public void RemoveMana(int iAmount)
		{
			_accumulated = Mathf.Clamp(_accumulated - iAmount, 0, _max);
		}
	}
}
