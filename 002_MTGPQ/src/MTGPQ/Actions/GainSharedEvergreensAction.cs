/*
 * Copies evergreen abilities onto each target creature from a set of reference creatures. An
 * evergreen type in the filter is granted only if one of the consulted reference creatures carries
 * an effect of that type with a matching lifetime. DoResolve builds the reference list for each
 * target from one of two sources: a zone of the target's opponent or of its own controller, or a
 * VariablePowerData source. It then runs DoGainSharedEvergreens as a task and waits for it before
 * moving to the next target. DoGainSharedEvergreens does the matching and hands each grant to
 * GainEvergreenAction.DoCardsGainEvergreen.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Selectors;
using Solmevio.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.GainSharedEvergreen)]
    public class GainSharedEvergreensAction : ActionBase
    {
        //===============================================
        // Methods - Abstract / Virtual Overrides
        //===============================================

        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup,
            ActionContext context)
        {
            bool bIsFromAllies = actionData.ForcedAction; // NOTE: This is a hack to use ForcedAction as an extra boolean
            // When set, DoGainSharedEvergreens reverses the reference list, so the limited count
            // is taken from its end rather than its start.
            bool bFromLast = actionData.ExtraBoolValue;
            // One copy of the filter's types is made and shared by all targets;
            // DoGainSharedEvergreens copies it again before removing entries, so each target
            // starts with the full set.
            List<EvergreenType> lEvergreensToGive = new List<EvergreenType>(actionData.EvergreenFilter.GetEvergreenTypes());

            LifeTimeType eLifeType = actionData.EvergreenFilter.LifeTimeType;
            List<Creature> lReferenceCreatures = new List<Creature>();
            LocationType pReferenceLocationType = actionData.LocationType;
            foreach (Creature pCreature in targetGroup.Creatures)
            {
                // The list is reused for every target and cleared first, so one target's
                // references never carry into the next.
                lReferenceCreatures.Clear();
                // A concrete zone takes precedence; VariablePowerData is only consulted when the
                // location is Any or None.
                if (pReferenceLocationType != LocationType.Any && pReferenceLocationType != LocationType.None)
                {
                    // By default the zone belongs to the player after the target's controller;
                    // with bIsFromAllies it is the target's own controller instead.
                    PlayerController pPlayerController = GameController.Instance.GetNextPlayerController(pCreature.Card.Controller);
                    if (bIsFromAllies == true)
                    {
                        pPlayerController = pCreature.Card.Controller;
                    }

                    Card pCard;
                    List<Card> lCards = new List<Card>();
                    switch (pReferenceLocationType)
                    {
                        case LocationType.Battlefield:
                            // Battlefield yields creatures directly, while the other zones yield
                            // cards that are filtered down to creatures in the loop below.
                            lReferenceCreatures.AddRange(pPlayerController.Player.Battlefield.GetCreatures());
                            break;
                        case LocationType.Exile:
                            lCards.AddRange(pPlayerController.Player.Exile.GetCards());
                            break;
                        case LocationType.Graveyard:
                            lCards.AddRange(pPlayerController.Player.Graveyard.GetCards());
                            break;
                        case LocationType.Library:
                            lCards.AddRange(pPlayerController.Player.Library.GetCards());
                            break;
                        case LocationType.Hand:
                            lCards.AddRange(pPlayerController.Player.Hand.GetCards());
                            break;
                    }
                    // A location not handled by the switch leaves both lists empty, so the target
                    // gains nothing.
                    for (int i = 0; i < lCards.Count; ++i)
                    {
                        pCard = lCards[i];
                        if (pCard.IsCreature == true)
                        {
                            lReferenceCreatures.Add(pCard.GetComponent<Creature>());
                        }
                    }
                }
                else if (actionData.VariablePowerData != null)
                {
                    switch (actionData.VariablePowerData.TargetType)
                    {
                        case VariableCountTargetType.Target:
                            lReferenceCreatures.Add(pCreature);
                            break;
                        case VariableCountTargetType.AbilityCard:
                            if (abilityEventData.SourceCard.IsCreature == true)
                            {
                                lReferenceCreatures.Add(abilityEventData.SourceCard.GetComponent<Creature>());
                            }
                            break;
                        case VariableCountTargetType.ContextCard:
                            if (abilityEventData.ContextCard.IsCreature == true)
                            {
                                lReferenceCreatures.Add(abilityEventData.ContextCard.GetComponent<Creature>());
                            }
                            break;
                        // A missing cached selection logs a warning and ends the whole action, so
                        // any remaining targets are skipped as well.
                        case VariableCountTargetType.LastSelectOneTarget:
                            SelectionRequest pSelectionRequest = SelectionCache.Instance.LastSelectOneTargetSelection;
                            if (pSelectionRequest == null)
                            {
                                UnityEngine.Debug.LogWarning(string.Format("[{0}]: Target was null", GetType().ToString()));
                                yield break;
                            }

                            if (pSelectionRequest.Creatures != null)
                            {
                                lReferenceCreatures.AddRange(pSelectionRequest.Creatures);
                            }
                            break;
                    }
                }
                else
                {
                    // With neither a zone nor VariablePowerData there is no reference source, and
                    // resolution stops for this and all remaining targets.
                    yield break;
                }

                // Each target is fully processed, including waiting on its grants, before the loop
                // moves on to the next target.
                CoreTask pTask = CoreTask.Wrap(DoGainSharedEvergreens(pCreature.Card, lEvergreensToGive, lReferenceCreatures, actionData.Count, bFromLast, eLifeType, abilityEventData, actionData));
                if (pTask.Prime() == true)
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                }
            }

        }

        /// <summary>
        /// For each evergreen type, scans the first iCount reference creatures and grants that type
        /// to pTarget from the first creature whose effect of that type has the requested lifetime,
        /// so each type is granted at most once. When bFromLast is set it reverses the caller's
        /// list in place.
        /// </summary>
        protected IEnumerator DoGainSharedEvergreens(Card pTarget, List<EvergreenType> lEvergreensToGive, List<Creature> lReferenceCreatures, int iCount, bool bFromLast, LifeTimeType pLifeTimeType, AbilityEventData pAbilityEventData, ActionData pActionData)
        {
            List<EvergreenType> lEvergreens = new List<EvergreenType>(lEvergreensToGive);

            // Zero or an out-of-range count means all references: with three references, a count
            // of 0 or 5 becomes 3, while a count of 2 checks only the first two, or the last two
            // once reversed.
            if (iCount == 0 || iCount > lReferenceCreatures.Count)
            {
                iCount = lReferenceCreatures.Count;
            }

            if (bFromLast == true)
            {
                lReferenceCreatures.Reverse();
            }
            for (int i = 0; i < lEvergreens.Count; i++)
            {
                EvergreenType pEvergreenType = lEvergreens[i];

                for (int j = 0; j < iCount; ++j)
                {
                    Card pReferenceCreatureCard = lReferenceCreatures[j].Card;
                    Type pType = EffectUtility.GetTypeFromEvergreen(pEvergreenType);
                    EffectBase pEffect = pReferenceCreatureCard.GetEffect(pType);
                    if (pEffect != null && pEffect.HasLifeTimeType(pLifeTimeType) == true)
                    {
                        // The dummy action carries only the original duration and the evergreen
                        // type, so the granted evergreen lasts as long as this action specifies.
                        ActionData dummyAction = CreateDummyActionData();
                        dummyAction.DurationType = pActionData.DurationType;
                        dummyAction.EvergreenType = pEvergreenType;
                        CoreTask pTask = CoreTask.Wrap(GainEvergreenAction.DoCardsGainEvergreen(pAbilityEventData, dummyAction, new List<Card>() { pTarget }, pEvergreenType, false, false));
                        if (pTask.Prime() == true)
                        {
                            yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                        }

                        // Removing the granted type and stepping i back keeps the next type at the
                        // same index, and the break stops scanning further creatures for this
                        // type.
                        lEvergreens.Remove(lEvergreens[i]);
                        i--;
                        break;
                    }
                }
            }
        }
    }
}
