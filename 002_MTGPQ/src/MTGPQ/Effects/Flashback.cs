using UnityEngine;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Cost;
using MTGPQ.Data;
using MTGPQ.Data.Prompt;
using MTGPQ.Effects;
using MTGPQ.Interaction;
using MTGPQ.Messaging;
using MTGPQ.Model;
using MTGPQ.Service;


namespace MTGPQ.Effects
{
	public class Flashback : EvergreenBase
	{
		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Flashback);
		}
		#endregion
	}
}
