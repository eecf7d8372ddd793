/*
 * Base class for keyword effects. It adds an evergreen type tag to EffectBase, which each subclass
 * sets in Awake, and carries that tag over when one effect is copied from another.
 */
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Effects
{
	public class EvergreenBase : EffectBase, IEvergreenBase
	{
		#region Fields (1)

		private EvergreenType _evergreenType;

		#endregion

		#region Properties: public

		public EvergreenType EvergreenType
		{
			get
			{
				return _evergreenType;
			}
		}
		#endregion

		#region Methods: public
		public void SetEvergreenType(EvergreenType type)
		{
			_evergreenType = type;
		}

		public override void CopyEffect (IEffect other)
		{
			base.CopyEffect (other);

			// If the source is not an EvergreenBase, the current type is kept unchanged.
			EvergreenBase otherEvergreenBase = other as EvergreenBase;
			if (otherEvergreenBase != null) {
				_evergreenType = otherEvergreenBase.EvergreenType;
			}
		}
		#endregion
	}
}
