/*
 * Haste evergreen effect that also carries a ShownVFX flag. Outside code reads and sets the flag,
 * which starts as false, and nothing in this class changes it.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class Haste : EvergreenBase
	{
		#region Fields (1)

		private bool _shownVFX;

		#endregion

		#region Properties: public

		public bool ShownVFX
		{
			get
			{
				return _shownVFX;
			}
			set
			{
				_shownVFX = value;
			}
		}

		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Haste);
		}
		#endregion
	}
}
