/*
 * Resolves an experience-counter gain for each targeted player. The amount comes from the action's
 * fixed count unless a variable-count rule overrides it. Each player then gets the
 * experience-counter evergreen on their planeswalker, has experience added through their mana
 * controller, and sees the gain and state animations. Players are handled strictly one after
 * another, because each player's whole sequence is yielded before the next player begins.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Utilities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.GainExperienceCounter)]
    public class GainExperienceCounterAction : ActionBase
    {
        #region Resolve
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            List<ManaColor> lColors = GetColorsFromAction(abilityEventData, actionData);

            foreach (PlayerController pPlayerController in targetGroup.Players)
            {
                // The amount is worked out again for every player. The fixed Count is the default,
                // VariableCountData takes precedence over the VariableCount enum, and only one of
                // the two is ever applied. The variable count here is evaluated against the
                // trigger controller.
                int iExperienceQnty = actionData.Count;

                if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
                {
                    iExperienceQnty = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData);
                }
                else if (actionData.VariableCount != ActionVariableCount.None)
                {
                    iExperienceQnty = VariableCountUtilities.Count(actionData.VariableCount,
                                                                    abilityEventData.TriggerController,
                                                                    abilityEventData.SourceCard,
                                                                    actionData.VariableCountMultiplier,
                                                                    actionData.MultiplierType,
                                                                    actionData.ClampVariableData,
                                                                    abilityEventData.MatchResult,
                                                                    abilityEventData.ValidMatches);
                }

                // Yielding the started coroutine makes the resolver wait for this player's full
                // gain sequence to finish before moving on.
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DoGainExperienceCounter(pPlayerController, iExperienceQnty));
            }
        }

        public static IEnumerator DoGainExperienceCounter(PlayerController pPlayerController, int iExperienceQnty)
        {
            // Puts the ExperienceCounter evergreen on the planeswalker before any experience is
            // added. The wrapped task only runs when Prime returns true.
            var GainEverGreenExpCountertask = CoreTask.Wrap(GainEvergreenAction.AddEvergreenToPlaneswalker(pPlayerController, EvergreenType.ExperienceCounter, true, true));
            if (GainEverGreenExpCountertask.Prime())
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(GainEverGreenExpCountertask);

            // The quantity is passed exactly as computed, with no clamping in this method.
            pPlayerController.ManaController.AddExperience(iExperienceQnty);

            pPlayerController.AnimateGainExperience(iExperienceQnty);

            // Plays the planeswalker's experience-counter state animation last, again only if the
            // wrapped task primes.
            var task = CoreTask.Wrap(pPlayerController.CardController.AnimatePlaneswalkerState(PlaneswalkerState.ExperienceCounter, false));
            if (task.Prime())
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        }
        #endregion
    }
}
