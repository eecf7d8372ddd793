/*
 * On removal, if the player controller holds exactly one PreventDamage component, this effect
 * starts the planeswalker PreventDamage state animation and then returns the base removal.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using System.Collections; 
using Lorrorio.Core; 

namespace MTGPQ.Effects
{
	public class LosePreventDamage : EffectBase
	{
		#region Methods: public
		public override IEnumerator OnRemove()
		{
		
			if (GetPlayerController () != null && GetPlayerController ().GetComponents <PreventDamage> ().Length == 1) {
				// The animation runs on the shared coroutine helper and is not awaited, so removal
				// does not wait for it.
				CoreTask task = CoreTask.Wrap (SourceController.CardController.AnimatePlaneswalkerState (PlaneswalkerState.PreventDamage, true));
				if (task.Prime ()) {
					SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
				}
			}
			return base.OnRemove ();
		}
		#endregion
	}
}
