using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class SplitCard : EvergreenBase
	{
		#region Fields (1)

		private bool _backSide;

		#endregion

		#region Methods: public
		public bool IsBackSide()
		{
			return _backSide;
		}

		public void SetBackSide(bool backSide)
		{
			_backSide = backSide;
		}

		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			SplitCard otherSplitCard = other as SplitCard;
			if (otherSplitCard != null) {
				_backSide = otherSplitCard.IsBackSide ();
			}
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.SplitCard);
		}
		#endregion
	}
}
