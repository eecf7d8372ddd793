using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class StatsModifier : EffectBase
	{
		#region Fields (2)

		private int _power;
		private int _toughness;

		#endregion

		#region Properties: public

		public int Power
		{
			get
			{
				return _power;
			}
			set
			{
				_power = value;
			}
		}

		public int Toughness
		{
			get
			{
				return _toughness;
			}
			set
			{
				_toughness = value;
			}
		}

		#endregion

		#region Methods: public
		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			StatsModifier otherModifier = other as StatsModifier;
			if (otherModifier != null) {
				_power = otherModifier.Power;
				_toughness = otherModifier.Toughness;
			}
		}
		#endregion
	}
}
