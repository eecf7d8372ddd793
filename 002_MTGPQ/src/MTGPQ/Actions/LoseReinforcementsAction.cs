/*
 * Resolves a lose-reinforcements action by working out how many reinforcements to strip, then
 * taking them from the targeted creatures and, with whatever is left, from the targeted supports.
 * For each card, RemoveReinforcements lowers the counts on its Reinforced components. It first
 * spreads the loss so each component keeps one, and only then takes them to zero. A creature that
 * loses any has its emptied components removed, is healed, animated and refreshed, then fires
 * lose-reinforce, additional-action and afterlife triggers once per reinforcement lost. A support
 * fires its triggers once, then loses shields on its stats and plays a shield animation.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.LoseReinforcements)]
    public class LoseReinforcementsAction : ActionBase
    {
        public LoseReinforcementsAction()
        {
        }

        /// <summary>
        /// The running total iNumReinforcementsToRemove carries across creatures and then supports.
        /// Targets earlier in the group absorb the loss first, and the loops stop as soon as it
        /// reaches zero.
        /// </summary>
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pContext)
        {
            int iCount = 0;

            // The count source is picked in priority order: VariableCountData when present with a
            // type other than None, else the ActionVariableCount enum with its multiplier, clamp
            // and match data, else the fixed Count.
            if (pActionData.VariableCountData != null &&
                pActionData.VariableCountData.VariableCountType != VariableCountType.None)
            {
                iCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
            } else if (pActionData.VariableCount != ActionVariableCount.None)
            {
                iCount = VariableCountUtilities.Count(pActionData.VariableCount,
                        pAbilityEventData.SourceController,
                        pAbilityEventData.SourceCard,
                        pActionData.VariableCountMultiplier,
                        pActionData.MultiplierType,
                        pActionData.ClampVariableData,
                        pAbilityEventData.MatchResult,
                        pAbilityEventData.ValidMatches);
            }
            else
            {
                iCount = pActionData.Count;
            }

            int iNumReinforcementsToRemove = iCount;

            for (int i = 0; i < pTargetGroup.Creatures.Count && iNumReinforcementsToRemove > 0; ++i)
            {
                Creature pCreature = pTargetGroup.Creatures[i];

                if (pCreature.CurrentToughness <= 0)
                {
                    //If it is dead, it doesn't qualify even though it can't actually lose reinforcements.
                    continue;
                }

                // The later removal loop walks this same array, so it sees the counts
                // RemoveReinforcements just lowered.
                Reinforced[] vReinforces = pCreature.Card.GetComponents<Reinforced>();

                //First cycle thru and reduce the value only to 1.

                int iReinforcementsRemoved = RemoveReinforcements(vReinforces, iNumReinforcementsToRemove);

                if (iReinforcementsRemoved > 0)
                {
                    iNumReinforcementsToRemove -= iReinforcementsRemoved;

                    EffectController pEffectController = pCreature.Card.GetEffectController();
                    // Walks the components backwards and takes away each one whose count is now
                    // zero or less. Ones whose SourceAction is an ActionData go through the card's
                    // effect controller; any other is given its OnRemove and then destroyed.
                    for (int j = vReinforces.Length - 1; j >= 0; j--)
                    {
                        Reinforced pReinforced = vReinforces[j];
                        if (pReinforced.ReinforceCount <= 0)
                        {
                            if (pReinforced.SourceAction is ActionData)
                            {
                                yield return CoroutineHelper.Instance.StartCoroutine(pEffectController.RemoveEffect(pReinforced));
                            }
                            else
                            {
                                yield return CoroutineHelper.Instance.StartCoroutine(pReinforced.OnRemove());
                                UnityEngine.Object.Destroy(pReinforced);
                            }
                        }
                    }
                    // One combat log entry per reinforcement lost, so losing 2 writes two entries.
                    for (int j = 0; j < iReinforcementsRemoved; j++)
                    {
                        CombatLog.Instance.LogCardLoseReinforcement(pAbilityEventData.SourceController.Player, pCreature.Card);
                    }
                    // Healing, the VFX and the view refresh happen once per creature, before any
                    // trigger below fires.
                    pCreature.HealKeepAlive();
                    if (pCreature.Card.HasAfterlife())
                    {
                        // Started without a yield, so the afterlife effect plays alongside the
                        // awaited reinforce animation instead of before it.
                        CoroutineHelper.Instance.StartCoroutine(VFXFactory.DoAfterlifeVFX(pCreature.Card));
                    }
                    yield return CoroutineHelper.Instance.StartCoroutine(
                        VFXFactory.DoReinforceVFX(pCreature.Card, true)
                    );
                    pCreature.UpdateView();
                    
                    // Triggers repeat per reinforcement removed. A creature that lost 3 runs the
                    // OnLoseReinforce, additional-action and OnAfterlife sequence three times,
                    // each with fresh trigger data.
                    for (int j = 0; j < iReinforcementsRemoved; j++)
                    {
                        AbilityEventData pTriggerData = CreateTriggerAbilityData(pAbilityEventData);

                        pTriggerData.ContextCard = pCreature.Card;
                        pTriggerData.TriggerCard = pCreature.Card;
                        // The Owner set here is also whose Selector runs the additional actions
                        // below.
                        pTriggerData.TriggerController = pCreature.Card.Owner;

                        CoreTask task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerData, TriggerType.OnLoseReinforce, true));

                        // The wrapped task is only started and awaited when Prime returns true.
                        if (task.Prime())
                        {
                            yield return CoroutineHelper.Instance.StartCoroutine(task);
                        }

                        //effect based triggers

                        AdditionalLoseReinforceActionTrigger[] lAdditionalLoseReinforceTriggers =
                            pCreature.Card.GetComponents<AdditionalLoseReinforceActionTrigger>();

                        for (int k = 0; k < lAdditionalLoseReinforceTriggers.Length; k++)
                        {
                            // Source fields are pointed at this card and its Controller, not its
                            // Owner, for the condition checks and additional actions. They stay
                            // set on pTriggerData for the OnAfterlife call that follows.
                            pTriggerData.SourceController = pCreature.Card.Controller;
                            pTriggerData.SourceCard = pCreature.Card;

                            List<ActionData> lAdditionalActions = lAdditionalLoseReinforceTriggers[k].AdditionalActions;

                            foreach (ActionData pAdditionalActionData in lAdditionalActions)
                            {
                                if (ConditionRunner.Check(pTriggerData, pAdditionalActionData.Conditions, pAdditionalActionData.HasOptionalConditions, true))
                                {
                                    ActionRunner runner = new ActionRunner(pTriggerData, pAdditionalActionData, null);

                                    task = CoreTask.Wrap(runner.DoExecute(pTriggerData.TriggerController.Selector));

                                    if (task.Prime())
                                    {
                                        yield return CoroutineHelper.Instance.StartCoroutine(task);
                                    }
                                }
                            }
                        }


                        // OnAfterlife triggers are requested for every lost reinforcement whether
                        // or not the card has afterlife; HasAfterlife above only gates the visual.
                        task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerData, TriggerType.OnAfterlife, true));

                        if (task.Prime())
                        {
                            yield return CoroutineHelper.Instance.StartCoroutine(task);
                        }
                    }
                }
            }

            //Remove Shields - supports
            for (int i = 0; i < pTargetGroup.Supports.Count && iNumReinforcementsToRemove > 0; ++i)
            {
                Support pSupport = pTargetGroup.Supports[i];

                // Supports get the same two-pass removal, but there is no toughness check and no
                // component is removed here even when its count reaches zero.
                Reinforced[] vReinforces = pSupport.Card.GetComponents<Reinforced>();

                int iRemovedShields = RemoveReinforcements(vReinforces, iNumReinforcementsToRemove);

                if (iRemovedShields <= 0)
                {
                    continue;
                }

                // Unlike creatures, triggers fire once per support however many shields it lost,
                // and they run before the stats, log and animation updates.
                AbilityEventData pTriggerData = CreateTriggerAbilityData(pAbilityEventData);

                pTriggerData.ContextCard = pSupport.Card;
                pTriggerData.TriggerCard = pSupport.Card;
                pTriggerData.TriggerController = pSupport.Card.Owner;

                CoreTask task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerData, TriggerType.OnLoseReinforce, true));

                if (task.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                }

                AdditionalLoseReinforceActionTrigger[] lAdditionalLoseReinforceTriggers =
                    pSupport.Card.GetComponents<AdditionalLoseReinforceActionTrigger>();

                for (int k = 0; k < lAdditionalLoseReinforceTriggers.Length; k++)
                {
                    pTriggerData.SourceController = pSupport.Card.Controller;
                    pTriggerData.SourceCard = pSupport.Card;

                    List<ActionData> lAdditionalActions = lAdditionalLoseReinforceTriggers[k].AdditionalActions;

                    foreach (ActionData pAdditionalActionData in lAdditionalActions)
                    {
                        if (ConditionRunner.Check(pTriggerData, pAdditionalActionData.Conditions, pAdditionalActionData.HasOptionalConditions, true))
                        {
                            ActionRunner runner = new ActionRunner(pTriggerData, pAdditionalActionData, null);

                            task = CoreTask.Wrap(runner.DoExecute(pTriggerData.TriggerController.Selector));

                            if (task.Prime())
                            {
                                yield return CoroutineHelper.Instance.StartCoroutine(task);
                            }
                        }
                    }
                }

                iNumReinforcementsToRemove -= iRemovedShields;
                // The support's stats are lowered by the same number the components lost.
                pSupport.Stats.LoseReinforceShield(iRemovedShields);

                for (int j = 0; j < iRemovedShields; j++)
                {
                    CombatLog.Instance.LogCardLoseReinforcement(pAbilityEventData.SourceController.Player, pSupport.Card);
                }

                yield return CoroutineHelper.Instance.StartCoroutine(
                    pSupport.Card.Owner.BoardController.BoardView.DoAnimateSupportShieldReinforced(pSupport, true)
                );
            }
            yield break;
        }

        /// <summary>
        /// Takes up to iAmount from the components in two passes. The first lowers each toward 1,
        /// and only if some amount is left does the second lower them toward 0, so the loss is
        /// spread before any component empties. With counts [3,2] and iAmount 4, the first pass
        /// gives [1,1] with 1 left, and the second gives [0,1] with none left, returning 4.
        /// </summary>
        public static int RemoveReinforcements(Reinforced[] vReinforces, int iAmount)
        {
            int iRemaining = iAmount;
            for (int i = 0; i < vReinforces.Length; i++)
            {
                vReinforces[i].ReinforceCount = SubstractReinforcements(vReinforces[i].ReinforceCount, 1, ref iRemaining);
            }

            if (iRemaining > 0)
            {
                for (int i = 0; i < vReinforces.Length; i++)
                {
                    vReinforces[i].ReinforceCount = SubstractReinforcements(vReinforces[i].ReinforceCount, 0, ref iRemaining);
                }
            }

            // Returns the amount actually taken. This is 0 for a zero or negative iAmount, and
            // less than iAmount when the components could not cover it.
            return iAmount - iRemaining;
        }

        /// <summary>
        /// Gives up as much of remaining as current can spare without dropping below min, and
        /// lowers remaining by that amount. For example, current 3, min 1 and remaining 4 returns 1
        /// and leaves remaining at 2. When remaining is zero or less, current is returned
        /// unchanged.
        /// </summary>
        private static int SubstractReinforcements(int current, int min, ref int remaining)
        {
            if (remaining > 0)
            {
                int temp = current - remaining;
                if (temp >= min)
                {
                    current -= remaining;
                    remaining = 0;
                }
                else
                {
                    remaining -= (current - min);
                    current = min;
                }
            }
            return current;
        }
	}
}
