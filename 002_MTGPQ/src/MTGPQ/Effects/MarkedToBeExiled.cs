/*
 * Evergreen effect whose removal sends its card off the battlefield. A copy is moved out of the
 * game, and any other card goes to exile under its controller.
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
	public class MarkedToBeExiled : EvergreenBase
	{
		#region Methods

		public override IEnumerator OnRemove()
		{
			// The base removal finishes first. If the card is missing or no longer on the
			// battlefield, nothing more happens.
			yield return StartCoroutine (base.OnRemove ());

			Card card = GetCard ();

			if (card == null) {
				yield break; 
			}

			if (card.Location != LocationType.Battlefield) {
				yield break; 
			}
		
			CoreTask task; 
			// Copies are moved out of the game instead of being exiled.
			if (card.IsCopy) {
				task = CoreTask.Wrap(card.Owner.CardController.DoMoveCardToOutOfGame (card, true));
				if(task.Prime ()) {
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
				}

			}
			else {
				task = CoreTask.Wrap (card.Owner.CardController.DoMoveCardToExile (card, card.Controller, null,false,true));
				if (task.Prime ()) {
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine (task);
				}
			}
			yield break; 
		}
		#endregion

		#region Methods: protected
		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.MarkedToBeExiled);
		}
		#endregion



	}
}
