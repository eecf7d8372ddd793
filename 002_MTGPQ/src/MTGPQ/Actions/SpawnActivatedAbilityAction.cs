/*
 * Spawns or despawns activated abilities for every creature and player in a target group, as a
 * coroutine action resolver. For each target, the candidate abilities are copied into a list,
 * trimmed by FilterActivatedAbility, then handed to the owning player's BoardController.
 * ReverseEffect picks the path: without it the abilities are spawned; with it they are despawned,
 * and ForcedAction first executes them through GameController. Each step is wrapped in a CoreTask
 * and awaited in turn, so one target's spawn or despawn finishes before the next target starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Controller;
using MTGPQ.Context;
using Lorrorio.Core;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.SpawnActivatedAbility)]
    public class SpawnActivatedAbilityAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            // ForcedAction decides whether despawned abilities fire one last time before they are
            // removed.
            bool bTriggerDespawned = pActionData.ForcedAction;
            CoreTask pTask = null;
            foreach (Creature pCreature in pTargetGroup.Creatures)
            {
                PlayerController pPlayerController = pCreature.Card.Controller;
                // Copies the creature's ability components so the filter can remove entries
                // without touching the creature.
                List<MTGPQ.Model.ActivatedAbility> lActivatedAbilities = new List<MTGPQ.Model.ActivatedAbility>(pCreature.GetComponents<MTGPQ.Model.ActivatedAbility>());
                FilterActivatedAbility(lActivatedAbilities, pActionData);
                if (pActionData.ReverseEffect)
                {
                    if (bTriggerDespawned)
                    {
                        // Execution runs before the despawn below, so the abilities are still on
                        // the board when they fire.
                        pTask = CoreTask.Wrap(GameController.Instance.DoExecuteActivatedAbilities(lActivatedAbilities));
                        // The coroutine is started and awaited only when Prime returns true;
                        // otherwise this step is skipped.
                        if (pTask.Prime())
                        {
                            yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                        }
                    }
                    pTask = CoreTask.Wrap(pPlayerController.BoardController.DoDespawnActivatedAbilities(lActivatedAbilities));
                    if (pTask.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                    }
                }else
                {
                    // Creature abilities spawn from a clone of the creature's card view in the
                    // hand view; player abilities below pass null instead.
                    pTask = CoreTask.Wrap(pPlayerController.BoardController.DoSpawnActivatedAbilities(lActivatedAbilities, pPlayerController.CardController.CardHandView.GetCardViewClone(pCreature.Card)));
                    if (pTask.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                    }
                }
            }

            foreach(PlayerController pPlayer in pTargetGroup.Players)
            {
                // Player targets use every activated ability GameController reports for that
                // player, not one creature's components.
                List<MTGPQ.Model.ActivatedAbility> lActivatedAbilities = new List<MTGPQ.Model.ActivatedAbility>(GameController.Instance.GetActivatedAbilities(pPlayer));
                FilterActivatedAbility(lActivatedAbilities, pActionData);

                if (pActionData.ReverseEffect)
                {
                    if (bTriggerDespawned)
                    {
                        pTask = CoreTask.Wrap(GameController.Instance.DoExecuteActivatedAbilities(lActivatedAbilities));
                        if (pTask.Prime())
                        {
                            yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                        }
                    }
                    pTask = CoreTask.Wrap(pPlayer.BoardController.DoDespawnActivatedAbilities(lActivatedAbilities));
                    if (pTask.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                    }
                }
                else
                {
                    pTask = CoreTask.Wrap(pPlayer.BoardController.DoSpawnActivatedAbilities(lActivatedAbilities, null));
                    if (pTask.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                    }
                }
            }
        }

        /// <summary>
        /// Trims the list in place: it removes abilities that fail the checks, caps the count, and
        /// on the spawn path reduces each kept ability's cooldown.
        /// </summary>
        protected void FilterActivatedAbility(List<MTGPQ.Model.ActivatedAbility> lActivatedAbilities, ActionData pActionData)
        {
            FilterData pFilterData = pActionData.ActionFilter;

            bool bFilterByPower = false;
            bool bFilterByConvertedCost = false;

            if (pFilterData != null)
            {
                // A cost or power filter counts as active only when its value is set and above
                // zero.
                if (pFilterData.ConvertedCost != null && pFilterData.ConvertedCost.Value > 0)
                {
                    bFilterByConvertedCost = true;
                }

                if (pFilterData.Power != null && pFilterData.Power.Value > 0)
                {
                    bFilterByPower = true;
                }
            }

            // Walks backwards so RemoveAt does not shift entries that are still to be checked.
            for (int i = lActivatedAbilities.Count - 1; i >= 0; i--)
            {
                MTGPQ.Model.ActivatedAbility pResult = lActivatedAbilities[i];

                bool bIsValid = true;
                if (pActionData.ReverseEffect)
                {
                    // On the despawn path, abilities still on cooldown are dropped.
                    if (pResult.IsOnCooldown)
                    {
                        bIsValid = false;
                    }
                }

                if (bIsValid)
                {
                    // From here an ability is kept only when a positive cost or power filter is
                    // active and the ability is adapted; the filter numbers themselves are not
                    // compared.
                    bIsValid = false;

                    if (bFilterByConvertedCost)
                    {
                        if (pResult.IsAdapted)
                        {
                            bIsValid = true;
                        }
                    }

                    if (bFilterByPower)
                    {
                        if (pResult.IsAdapted)
                        {
                            bIsValid = true;
                        }
                    }
                }

                if (!bIsValid)
                {
                    lActivatedAbilities.RemoveAt(i);
                }
            }

            int iCount = pActionData.Count;

            // A Count of zero or less means no cap; otherwise the first Count entries in list
            // order are kept, e.g. 5 entries with Count 2 gives RemoveRange(2, 3), leaving indices
            // 0 and 1.
            if (iCount > 0)
            {
                if (lActivatedAbilities.Count > iCount)
                {
                    lActivatedAbilities.RemoveRange(iCount, lActivatedAbilities.Count - iCount);
                }
            }

            if (!pActionData.ReverseEffect)
            {
                foreach (MTGPQ.Model.ActivatedAbility pAbility in lActivatedAbilities)
                {
                    // Subtracts each kept ability's full Cooldown value from its own cooldown.
                    pAbility.SubtractCooldown(pAbility.Cooldown);
                }
            }
        }
    }
}
