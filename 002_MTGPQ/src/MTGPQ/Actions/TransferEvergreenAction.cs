/*
 * Moves evergreen effects from a set of source cards to a set of receiver cards. DoResolve merges
 * the target group's cards, creatures and supports into one source list, picks receivers through
 * GetReceiverCards, and then asks GetEvergreensToTransfer which evergreen types to move.
 * DoTransferEvergreen handles one type at a time: the receivers gain it through
 * GainEvergreenAction, and it waits on that coroutine before LoseEvergreenAction removes the type
 * from the sources, unless KeepReinforcements is set. Each nested coroutine is wrapped in a
 * CoreTask and started on the shared CoroutineHelper only when Prime returns true.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using Solmevio.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Actions
{
	[ActionResolverAttribute(ActionType.TransferEvergreen)]
	public class TransferEvergreenAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			List<Card> sourceCards = new List<Card>();
			List<Card> receiverCards = new List<Card>();
			List<EvergreenType> evergreenTypesToTransfer = new List<EvergreenType>();

			// Source cards are the plain cards plus the Card behind each targeted creature and
			// support, so one list covers all three kinds of target.
			sourceCards.AddRange(targetGroup.Cards);
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
			{
				sourceCards.Add(targetGroup.Creatures[i].Card);
			}
			for (int i = 0; i < targetGroup.Supports.Count; i++)
			{
				sourceCards.Add(targetGroup.Supports[i].Card);
			}
			// Receivers are chosen before the types because GetEvergreensToTransfer drops any type
			// that every receiver already has.
			receiverCards = GetReceiverCards(actionData, abilityEventData);
			evergreenTypesToTransfer.AddRange(GetEvergreensToTransfer(sourceCards, actionData, receiverCards));

			// The transfer only runs, and DoResolve only waits on it, when Prime returns true.
			var task = CoreTask.Wrap(DoTransferEvergreen(sourceCards, receiverCards, evergreenTypesToTransfer, actionData, abilityEventData));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
		}

        /// <summary>
        /// This method is public and static and uses no instance state, so callers supply the
        /// source, receiver and type lists themselves.
        /// </summary>
        public static IEnumerator DoTransferEvergreen(List<Card> lFromCards, List<Card> lToCards, List<EvergreenType> lEvergreensToTransfer, ActionData pActionData, AbilityEventData pAbilityEventData)
		{
			for (int i = 0; i < lEvergreensToTransfer.Count; i++)
			{
				// A fresh dummy action carries only the duration and the current type, so the gain
				// call sees this one evergreen rather than the settings of the whole transfer.
				var dummyAction = ActionBase.CreateDummyActionData();
				dummyAction.DurationType = pActionData.DurationType;
				dummyAction.EvergreenType = lEvergreensToTransfer[i];
				var task = CoreTask.Wrap(GainEvergreenAction.DoCardsGainEvergreen(pAbilityEventData, dummyAction, lToCards, lEvergreensToTransfer[i], false, false));
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}

				// Removal happens only after the gain for this type has finished. With
				// KeepReinforcements set, the receivers gain the type and the sources keep it.
				if(!pActionData.KeepReinforcements)
				{
					LoseEvergreenAction.DoRemoveEvergreenFromCards(lFromCards, lEvergreensToTransfer[i]);
				}
			}
		}

		List<Card> GetReceiverCards(ActionData pActionData, AbilityEventData pAbilityEventData)
		{
			List<Card> receiverTargets = new List<Card>();
			// This new controller stays in use unless the filter's control type is Control or
			// DontControl.
			PlayerController controller = new PlayerController();

			// Only the first matching mode is used: self, then the last selection, then a location
			// query. If none of them applies, the list of receivers is empty.
			if(pActionData.ExtraBoolValue)	// Self
			{
				receiverTargets.Add(pAbilityEventData.SourceCard);
			}
			else if(pActionData.TriggerDraw)
			{
				// The receivers come from the most recent single-target selection cached in
				// SelectionCache. If that selection is null, a warning is logged and there are no
				// receivers.
				SelectionRequest _selection = SelectionCache.Instance.LastSelectOneTargetSelection;
				if(_selection == null)
				{
					Debug.LogWarning(string.Format("[{0}]: Target was null", GetType().ToString()));
				}
				else
				{
					if(_selection.Cards != null)
					{
						receiverTargets.AddRange(_selection.Cards);
					}
					if(_selection.Creatures != null)
					{
						for(int i = 0; i < _selection.Creatures.Count; i++)
						{
							receiverTargets.Add(_selection.Creatures[i].Card);
						}
					}
					if(_selection.Supports != null)
					{
						for(int i = 0; i < _selection.Supports.Count; i++)
						{
							receiverTargets.Add(_selection.Supports[i].Card);
						}
					}
				}
			}
			else if (pActionData.ActionFilter != null)		// Locations
			{
				// When a variable count is set, count is evaluated against the event. Otherwise
				// the fixed Value is used, and a fixed 0 means that every matching card is taken.
				int count = 0;
				bool startWithMax = false;
				if (pActionData.ActionFilter.Count.VariableCountData != null && pActionData.ActionFilter.Count.VariableCountData.VariableCountType != VariableCountType.None)
				{
					count = VariableCountUtilities.Count(pActionData.ActionFilter.Count.VariableCountData, pAbilityEventData);
				}
				else
				{
					count = pActionData.ActionFilter.Count.Value;
					if (count == 0)
						startWithMax = true;
				}

				if (pActionData.ActionFilter.ControlType == ControlType.Control)
				{
					controller = pAbilityEventData.SourceController;
				}
				else if (pActionData.ActionFilter.ControlType == ControlType.DontControl)
				{
					// For DontControl, the player is the one GameController returns as next after
					// the source player's Id.
					controller = GameController.Instance.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
				}

				bool needConvertion = false;
				switch (pActionData.ActionFilter.LocationType)
				{
				case LocationType.Battlefield:
					receiverTargets.AddRange(controller.Player.Battlefield.GetCards());
					break;
				case LocationType.Hand:
					receiverTargets.AddRange(controller.Player.Hand.GetCards());
					needConvertion = true;
					break;
				case LocationType.Library:
					receiverTargets.AddRange(controller.Player.Library.GetCards());
					break;
				case LocationType.Graveyard:
					receiverTargets.AddRange(controller.Player.Graveyard.GetCards());
					break;
				case LocationType.Swap:
					receiverTargets.AddRange(controller.Player.Swap.GetCards());
					break;
				default:
					break;
				}

				// Each hand card's GetAbilityCard result is added when its StaticID differs, so
				// both forms go through the filter. The loop reads a copy because receiverTargets
				// grows inside it.
				if (needConvertion)
				{
					Card card = new Card();
					List<Card> cardsClone = new List<Card>(receiverTargets);
					for (int i = 0; i < cardsClone.Count; i++)
					{
						card = cardsClone[i].GetAbilityCard();
						if (card.StaticID != cardsClone[i].StaticID)
						{
							receiverTargets.Add(card);
						}
					}
				}

				// Decrementing i after RemoveAt keeps the index on the element that slid into the
				// removed slot, so no card is skipped.
				for (int i = 0; i < receiverTargets.Count; i++)
				{
					if (!AbilityUtils.CheckCard(receiverTargets[i], pActionData.ActionFilter, controller, pAbilityEventData))
					{
						receiverTargets.RemoveAt(i--);
					}
				}
				
				// Reversing makes the GetRange below keep cards from the end of the location order
				// instead of from the start.
				if (pActionData.ForcedAction)
				{
					receiverTargets.Reverse();
				}

				// For example, 5 matching cards with a count of 3 keep the first 3, and a count of
				// 8 keeps all 5. A fixed count of 0 sets startWithMax, so all 5 are kept.
				count = Math.Min(receiverTargets.Count, count);
				if (startWithMax)
					count = receiverTargets.Count;

				receiverTargets = receiverTargets.GetRange(0,count);
			}

			return receiverTargets;
		}

		List<EvergreenType> GetEvergreensToTransfer(List<Card> pSourceCards, ActionData pActionData, List<Card> pTargetCards)
		{
			List<EvergreenType> evergreenTypes = new List<EvergreenType>();
			for(int i = 0; i < pSourceCards.Count; i++)
			{
				Card sourceCard = pSourceCards[i];
				// A filter type is collected once, and only if some source card has an effect for
				// it with the filter's life time type. Source cards without that effect are
				// skipped.
				List<EvergreenType> filterEvergreenTypes = pActionData.EvergreenFilter.GetEvergreenTypes();
				for(int j = 0; j < filterEvergreenTypes.Count; j++)
				{
					EvergreenType filterEvergreenType = filterEvergreenTypes[j];
					MTGPQ.Effects.EffectBase effectBase = sourceCard.GetEffect(MTGPQ.Effects.EffectUtility.GetTypeFromEvergreen(filterEvergreenType));
					if (effectBase == null)
					{
						continue;
					}
					if (!evergreenTypes.Contains(filterEvergreenType))
					{
						if (effectBase.HasLifeTimeType(pActionData.EvergreenFilter.LifeTimeType))
						{
							evergreenTypes.Add(filterEvergreenType);
						}
					}
				}
			}

			// A type is dropped when every receiver already has it. With no receivers,
			// allHaveEvergreen stays true, so every type is dropped and the result is empty.
			for (int i = 0; i < evergreenTypes.Count; i++)
			{
				bool allHaveEvergreen = true;
				EvergreenType evergreenType = evergreenTypes[i];
				for(int j = 0; j < pTargetCards.Count; j++)
				{
					if (!pTargetCards[j].HasAnyEvergreens(evergreenType))
					{
						allHaveEvergreen = false;
					}
				}
				
				if(allHaveEvergreen)
				{
					evergreenTypes.RemoveAt(i--);
				}
			}

			// A positive Count limits the result to that many draws from the battle-scoped random
			// source. A Count of 0 or less keeps every candidate. For example, 4 candidates with a
			// Count of 2 give 2 draws.
			if(pActionData.Count > 0)
			{
				int count = Math.Min(evergreenTypes.Count, pActionData.Count);
				RenrenorRandom<EvergreenType> random = GameController.Instance.GetRandomScopeBattle().CreateRandom(evergreenTypes);;

				evergreenTypes.Clear();
				for(int i = 0; i < count; i++)
				{
					evergreenTypes.Add(random.Next());
				}
				evergreenTypes = evergreenTypes.GetRange(0, count);
			}
			return evergreenTypes;
		}
	}
}
