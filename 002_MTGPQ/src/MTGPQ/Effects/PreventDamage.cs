using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class PreventDamage : EvergreenBase
	{
		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();
			SetEvergreenType (EvergreenType.PreventDamage);
		}
		#endregion
	}
}
