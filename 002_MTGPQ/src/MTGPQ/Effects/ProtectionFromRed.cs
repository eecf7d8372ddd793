using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ProtectionFromRed : ProtectionFromBase
	{
		#region Properties: public
		public override ManaColor Color
		{
			get
			{
				return ManaColor.Red;
			}
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.ProtectionFromRed);
		}
		#endregion
	}
}
