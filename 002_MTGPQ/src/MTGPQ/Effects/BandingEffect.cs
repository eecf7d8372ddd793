using System.Collections.Generic;
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class BandingEffect : EffectBase
	{
		#region Fields (1)

		private List<CardSubType> _subTypes = new List<CardSubType>();

		#endregion

		#region Properties: public

		public List<CardSubType> SubTypes
		{
			get
			{
				return _subTypes;
			}
		}

		#endregion

		#region Methods: public
		public void AddBanding(CardSubType subType)
		{
			if (!_subTypes.Contains(subType)) {
				_subTypes.Add(subType);
			}
		}

		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			BandingEffect otherBanding = other as BandingEffect;
			if (otherBanding != null) {
				_subTypes = new List<CardSubType> (otherBanding.SubTypes);
			}
		}
		#endregion
	}
}
