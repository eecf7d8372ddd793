using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ProtectionFromWhite : ProtectionFromBase
	{
		#region Properties: public
		public override ManaColor Color
		{
			get
			{
				return ManaColor.White;
			}
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.ProtectionFromWhite);
		}
		#endregion
	}
}
