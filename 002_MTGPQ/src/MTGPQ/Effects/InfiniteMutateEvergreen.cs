/*
 * Sets this effect's evergreen type to InfiniteMutate when the component wakes.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;


namespace MTGPQ.Effects
{
	public class InfiniteMutateEvergreen : EvergreenBase
	{
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.InfiniteMutate);
		}
	}
}
