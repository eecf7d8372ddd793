using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class ProtectionFromGreen : ProtectionFromBase
	{
		#region Properties: public
		public override ManaColor Color
		{
			get
			{
				return ManaColor.Green;
			}
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.ProtectionFromGreen);
		}
		#endregion
	}
}
