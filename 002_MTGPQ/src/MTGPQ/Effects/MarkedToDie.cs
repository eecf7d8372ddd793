/*
 * Evergreen effect whose removal destroys its card if the card is still on the battlefield. A
 * creature takes damage equal to its current toughness, and a support goes to its controller's
 * graveyard.
 */
using UnityEngine;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using Lorrorio.Core; 
using System.Collections; 

namespace MTGPQ.Effects
{
	public class MarkedToDie : EvergreenBase
	{
		#region Methods

		public override IEnumerator OnRemove()
		{
			yield return StartCoroutine (base.OnRemove ());
			Card card = GetCard (); 
			if (card != null) {
				if (card.Location == LocationType.Battlefield) {
					Creature creature = this.GetComponent <Creature>();
					Support support = this.GetComponent <Support>();

					// A creature that is not yet destroyed takes priority. The support branch runs
					// only otherwise, including when a creature component exists but is already
					// destroyed.
					if (creature != null && !creature.IsDestroyed) {
						// The damage equals CurrentToughness, so a creature showing 4 toughness
						// takes exactly 4.
						DamageInstance damage = DamageInstance.CreateFromPool (creature.CurrentToughness);
						CoreTask task = CoreTask.Wrap (creature.DoTakeDamage (damage, card.Controller, card, true, true, false, false, false, false));
						if (task.Prime ()) {
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
						}
					} else if (support != null) {
						CoreTask task = CoreTask.Wrap (card.Controller.CardController.DoMoveCardToGraveyard (card, StackPosition.Last, true, true));
						if (task.Prime ()) {
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
						}
					}
				}
			}
			yield break;
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.MarkedToDie);
		}
		#endregion

	}
}
