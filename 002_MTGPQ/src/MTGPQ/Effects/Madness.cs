/*
 * Tags this effect with the Madness evergreen type during Awake, after base initialization.
 */
using UnityEngine;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Service;


namespace MTGPQ.Effects
{
	public class Madness : EvergreenBase
	{
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Madness);
		}
	}
}
