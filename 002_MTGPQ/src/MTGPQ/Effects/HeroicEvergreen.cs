/*
 * Sets this effect's evergreen type to Heroic when the component wakes.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;


namespace MTGPQ.Effects
{
	public class HeroicEvergreen : EvergreenBase
	{
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Heroic);
		}
	}
}
