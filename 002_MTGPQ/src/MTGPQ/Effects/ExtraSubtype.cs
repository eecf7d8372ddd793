/*
 * Effect that grants a card an extra subtype. The subtype is held in a settable SubType property
 * and copied across by CopyEffect.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ExtraSubtype : EffectBase
	{
		#region Fields (1)

		private CardSubType _subType;

		#endregion

		#region Properties: public

		public CardSubType SubType
		{
			get
			{
				return _subType;
			}
			set
			{
				_subType = value;
			}
		}

		#endregion

		#region Methods: public


		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			// When the source is a different effect class, this effect keeps its current subtype.
			ExtraSubtype otherExtra = other as ExtraSubtype;
			if (otherExtra != null) {

				_subType = otherExtra.SubType;
			}
		}
		#endregion
	}
}
