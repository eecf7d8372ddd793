/*
 * For each targeted player, applies a fixed sequence of effects and waits for each to finish
 * before starting the next: planeswalker mana gain, a stat buff on every creature that already
 * passes the Buffed filter, a shield on vanguard supports, chapter reads on saga supports, and
 * finally a custom "Proliferate" trigger. All amounts come from configuration values. The support
 * and creature lists are snapshots taken before any effect runs, so a creature that only becomes
 * buffed during this resolution is not buffed again. Each step is wrapped in a CoreTask and is
 * only started and awaited when Prime returns true.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.Proliferate)]
    public class ProliferateAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            foreach (PlayerController pPlayer in targetGroup.Players)
            {
                // Only vanguards and sagas are kept from the supports; any other support is left
                // out of every later step.
                List<Support> lSupports = new List<Support>();
                List<Support> lVanguards = new List<Support>();
                List<Support> lSagas = new List<Support>();

                lSupports.AddRange(pPlayer.BattlefieldController.GetSupports());
                foreach (Support pSupport in lSupports)
                {
                    // Vanguard is tested first and saga only in the else branch, so a card that is
                    // both ends up only in the vanguard list.
                    if (pSupport.Card.IsVanguard())
                    {
                        lVanguards.Add(pSupport);
                    }
                    else if (pSupport.Card.IsSaga())
                    {
                        lSagas.Add(pSupport);
                    }
                }


                List<Creature> pBuffedCreatures = new List<Creature>();
                pBuffedCreatures.AddRange(pPlayer.BattlefieldController.GetCreatures());
                // Filters the copied list in place so only Buffed creatures remain; iterating from
                // the last index downward lets entries be removed during the loop.
                for (int pIndex = pBuffedCreatures.Count - 1; pIndex >= 0; pIndex--)
                {
                    var pCreature = pBuffedCreatures[pIndex];
                    if (pCreature.Card.SatisfiesFilter(BuffedFilterType.Buffed))
                    {
                        continue;
                    }
                    pBuffedCreatures.Remove(pCreature);
                }

                // DoGainMana takes a list of players, so the current player is wrapped in a
                // single-element list; the same player is also passed as the last argument.
                List<PlayerController> lPlayerController = new List<PlayerController>() { pPlayer };
                int iManaQnty = GameUtility.GetConfigurationValueInt("proliferate_loyalty_bonus");
                CoreTask task = CoreTask.Wrap(GainPlaneswalkerMana.DoGainMana(lPlayerController, iManaQnty, abilityEventData.SourceCard, pPlayer));
                // When Prime returns false, the step is skipped without yielding and resolution
                // moves straight on to the creature buffs.
                if (task.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                }

                int iPowerBuff = GameUtility.GetConfigurationValueInt("proliferate_power_bonus");
                int iToughBuff = GameUtility.GetConfigurationValueInt("proliferate_toughness_bonus");
                foreach (Creature pCreature in pBuffedCreatures)
                {
                    // Every buffed creature receives the same configured power and toughness
                    // bonus, one at a time, and each modification finishes before the next
                    // creature.
                    task = CoreTask.Wrap(ModifyStatsAction.DoModifyStats(pCreature, iPowerBuff, iToughBuff, abilityEventData, actionData, true, false, false, true));
                    if (task.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(task);
                    }
                }

                int iShieldBonus = GameUtility.GetConfigurationValueInt("proliferate_shield_bonus");
                // Called even when no vanguards were found; the empty list is passed through
                // unchanged.
                task = CoreTask.Wrap(GainSupportShieldAction.DoGainSupportShield(lVanguards, iShieldBonus, abilityEventData));
                if (task.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                }

                int iChaptersToRead = GameUtility.GetConfigurationValueInt("proliferate_chapter_bonus");
                // If this service lookup yields null, DoReadSaga returns immediately, so no saga
                // advances and no chapter triggers fire.
                CardVisualAidSettings pCardVisualAidSettings = ApplicationContextProxy.ServiceLocator.Get<CardVisualAidSettings>();
                task = CoreTask.Wrap(ReadChapterAction.DoReadSaga(lSagas, iChaptersToRead, true, abilityEventData, pCardVisualAidSettings));
                if (task.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                }

                // Runs last for each player, after all the player's proliferate effects have
                // resolved.
                task = CoreTask.Wrap(TriggerCustomAbilityAction.DoTriggerCustomAbility(pPlayer, "Proliferate", abilityEventData));
                if (task.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                }
            }

            yield break;
        }

    }
}
