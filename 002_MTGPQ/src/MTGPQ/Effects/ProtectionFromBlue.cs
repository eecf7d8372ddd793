using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ProtectionFromBlue : ProtectionFromBase
	{
		#region Properties: public
		public override ManaColor Color
		{
			get
			{
				return ManaColor.Blue;
			}
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.ProtectionFromBlue);
		}
		#endregion
	}
}
