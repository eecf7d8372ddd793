/*
 * Sets this effect's evergreen type to ForcedMutate when the component wakes.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;


namespace MTGPQ.Effects
{
	public class ForcedMutateEvergreen : EvergreenBase
	{
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.ForcedMutate);
		}
	}
}
