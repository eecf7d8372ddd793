/*
 * Returns targeted creatures and supports to a player's hand, or removes them when that cannot
 * happen. The receiving player is the card's original owner when DontActivateEnterBattlefield is
 * set, and its current controller otherwise. A full hand sends creatures through DestroyAction and
 * supports to the graveyard, and tokens are removed rather than bounced. Each step is wrapped in a
 * CoreTask and, when Prime returns true, run and awaited on the CoroutineHelper singleton, so
 * cards are handled one after another. If anything was removed, the source controller's creatures
 * are reordered and its board redrawn.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(Data.ActionType.BounceCard)]
    public class BounceCardAction : ActionBase
	{
		public BounceCardAction()
		{
		}

		public override IEnumerator DoResolve (AbilityEventData abilityEventData, Data.ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			var task = (CoreTask) null;
			// Set once any card is removed and never reset, so it triggers the single reorder
			// after the loop.
			var bDestroyed = false;

			var bReturnToOriginalOwner = actionData.DontActivateEnterBattlefield;
			var lCards = new List<Card>();
			lCards.AddRange(targetGroup.Creatures.ConvertAll(input => input.Card));
			lCards.AddRange(targetGroup.Supports.ConvertAll(input => input.Card));
			foreach (var card in lCards)
			{
				var creature = card.GetComponent<Creature>();
				var support = card.GetComponent<Support>();
				var bCardDestroyed = false;

				var playerControllerToReturn = bReturnToOriginalOwner == true ? card.OriginalOwner : card.Controller;
				var playerToReturn = playerControllerToReturn.Player;

				// Example: a hand already holding kMaxHandSize or more cards makes the bounce
				// fail, and the card is removed instead of returned.
				if (playerToReturn.Hand.Count >= Constants.kMaxHandSize)
				{
					if (creature != null)
					{
						task = CoreTask.Wrap(DestroyAction.DoDestroy(creature, abilityEventData, actionData));
						if (task.Prime())
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
					}
					else if (support != null)
					{
						task = CoreTask.Wrap(playerControllerToReturn.CardController.DoMoveCardToGraveyard(card, Data.StackPosition.Last, true, true));
						if (task.Prime())
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
					}

					bDestroyed = true;
				}
				else
				{
					if (creature != null)
					{
						// A charmed creature is first moved to swap through its current
						// controller's player and cleared. It then still goes on to the token
						// check and the move to hand.
						if (creature.HasCharmed)
						{
							card.Controller.CardController.Player.MoveCardToSwap(card, false);

							task = CoreTask.Wrap(playerControllerToReturn.CardController.DoClearCard(card, true, true));
							if (task.Prime())
								yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
						}

						if (creature.IsToken == true)
						{
							task = CoreTask.Wrap(DestroyAction.DoDestroy(creature, abilityEventData, actionData));
							if (task.Prime())
								yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

							bDestroyed = true;
							bCardDestroyed = true;
						}
					}

					if (support != null && support.IsToken == true)
					{
						task = CoreTask.Wrap(playerControllerToReturn.CardController.DoMoveCardToGraveyard(card, Data.StackPosition.Last, true, true));
						if (task.Prime())
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

						bDestroyed = true;
						bCardDestroyed = true;
					}

					// bCardDestroyed is tracked per card, so only cards not removed as tokens move
					// to hand, with ExtraBoolValue passed through.
					if (bCardDestroyed == false)
					{
						task = CoreTask.Wrap(playerControllerToReturn.CardController.DoMoveCardToHand(card, actionData.ExtraBoolValue, false));
						if (task.Prime())
							yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
					}
				}
			}

			if (bDestroyed == true && abilityEventData.SourceController != null)
            {
                task = CoreTask.Wrap(abilityEventData.SourceController.BattlefieldController.DoReorderCreatures());
                if (task.Prime())
                    yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);

                abilityEventData.SourceController.BoardController.UpdateView();
            }
        }
    }
}
