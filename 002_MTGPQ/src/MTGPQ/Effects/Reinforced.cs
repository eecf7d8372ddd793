using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class Reinforced : EvergreenBase
	{
		#region Fields (1)

		private int _reinforceCount;

		#endregion

		#region Properties: public

		public int ReinforceCount
		{
			get
			{
				return _reinforceCount;
			}
			set
			{
				_reinforceCount = value;
			}
		}

		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.Reinforced);
		}
		#endregion

		#region Methods: public
		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			Reinforced otherReinforced = other as Reinforced;
			if (otherReinforced != null) {
				_reinforceCount = otherReinforced.ReinforceCount;
			}
		}
		#endregion
	}
}
