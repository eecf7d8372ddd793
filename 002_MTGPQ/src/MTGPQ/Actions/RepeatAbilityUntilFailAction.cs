/*
 * Runs another ability once per resolution and uses that ability's MaxRepeatedExecutions as a
 * countdown that persists between resolutions. The target ability is the one whose action list
 * contains this action data, so running it can reach this resolver again. The first entry finds
 * the field null and seeds it from the count. Each later entry decrements it before running. When
 * it has dropped to zero or below, it is reset to null and the chain stops. If the conditions fail
 * or the task cannot start, the field is also reset, so the next chain starts fresh.
 */
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Conditions;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.LoopPrevention;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.RepeatAbilityUntilFail)]
    public class RepeatAbilityUntilFailAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext actionContext)
        {
            Ability pTargetAbility = null;
            // Without a source controller the current player is used; this player supplies the
            // selector and, when there is no source card, the planeswalker abilities to search.
            PlayerController pPlayerController = pAbilityEventData.SourceController;
            if (pPlayerController == null)
            {
                pPlayerController = GameController.Instance.GetCurrentPlayerController();
            }

            Card pSourceCard = pAbilityEventData.SourceCard;
            if (pSourceCard != null)
            {
                Ability[] lAbilities = pSourceCard.GetComponents<Ability>();
                pTargetAbility = GetAbilityFromActionData(lAbilities, pActionData);
            }
            else
            {
                Ability[] lAbilities = pPlayerController.PlaneswalkerAbilityController.GetComponents<Ability>();
                pTargetAbility = GetAbilityFromActionData(lAbilities, pActionData);
            }

            // When no ability owns this action data there is nothing to repeat, and the counter is
            // left as it is.
            if (pTargetAbility == null)
            {
                yield break;
            }

            // Null marks the first entry of a chain. With a Count of 3 the field becomes 3, and
            // this entry plus two nested ones decrement it to 2, 1 and 0, so the ability runs
            // three times. A fourth entry sees 0, resets it and stops.
            if (pTargetAbility.MaxRepeatedExecutions == null)
            {
                int iDrawCount = 0;
                if ((pActionData.VariableCountData != null) && (pActionData.VariableCountData.VariableCountType != VariableCountType.None))
                {
                    iDrawCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
                }
                else if (pActionData.VariableCount != ActionVariableCount.None)
                {
                    iDrawCount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
                }
                else
                {
                    iDrawCount = pActionData.Count;
                }


                // A count of zero or less leaves the field null, so executions are not counted and
                // only failing conditions end the chain.
                if (iDrawCount > 0)
                {
                    pTargetAbility.MaxRepeatedExecutions = iDrawCount;
                }

            }
            else if (pTargetAbility.MaxRepeatedExecutions != null && pTargetAbility.MaxRepeatedExecutions <= 0)
            {
                pTargetAbility.MaxRepeatedExecutions = null;
                yield break;
            }

            bool bHasExecutedAbility = false;
            // Conditions are checked again on every pass, which ends the chain when they stop
            // holding.
            if (ConditionRunner.Check(pAbilityEventData, pTargetAbility.Data.Conditions, pTargetAbility.Data.HasOptionalConditions))
            {
                LoopPreventionSystem pLoopPreventionSystem = GameController.LoopPreventionSystem;
                AbilityRunner pAbilityRunner = new AbilityRunner(pAbilityEventData, null, pTargetAbility.Data.TriggerTiming, pTargetAbility.Data.SourceType);

                CoreTask pRepeatTask = CoreTask.Wrap(pAbilityRunner.DoExecute(pLoopPreventionSystem, pPlayerController.Selector, new List<Ability>() { pTargetAbility }, LocationType.None));
                // The decrement happens before the run is awaited, so a nested resolution started
                // by the repeated ability already sees the reduced budget.
                if (pRepeatTask.IsValid() && pRepeatTask.Prime())
                {
                    if (pTargetAbility.MaxRepeatedExecutions != null)
                    {
                        pTargetAbility.MaxRepeatedExecutions = --pTargetAbility.MaxRepeatedExecutions;
                    }

                    yield return CoroutineHelper.Instance.StartCoroutine(pRepeatTask);
                    bHasExecutedAbility = true;
                }
            }

            // Clearing the budget here lets a later trigger of the ability seed a new countdown
            // instead of reusing a stale one.
            if (!bHasExecutedAbility)
            {
                pTargetAbility.MaxRepeatedExecutions = null;
            }

        }

        /// <summary>
        /// Returns the first ability whose action list contains the given action data, or null when
        /// none does.
        /// </summary>
        public Ability GetAbilityFromActionData(Ability[] lAbilities, ActionData pActionData)
        {
            foreach (Ability lAbility in lAbilities)
            {
                if (lAbility.Data.Actions != null && lAbility.Data.Actions.Contains(pActionData))
                {
                    return lAbility;
                }
            }

            return null;
        }
    }
}
