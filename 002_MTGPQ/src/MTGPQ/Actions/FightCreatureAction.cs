/*
 * Resolves a fight action, where each attacking creature trades damage with one or more other
 * creatures and destroyed creatures are checked after each attacker's fights. A negative action
 * count makes the fight use the last one-target selection stored in SelectionCache. Otherwise the
 * count comes from the variable count data or the plain count, and each target creature fights
 * that many of the next player's creatures, or its own controller's when ForcedAction is set.
 * DoFight does the exchange for one attacker, and each fight is awaited before the next begins.
 */
using System.Collections.Generic;
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Selectors;


namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.FightCreature)]
    public class FightCreatureAction : ActionBase
    {
        public FightCreatureAction()
        {

        }

        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            bool bUseSelectedTarget = false;

            if (actionData.Count < 0)
            {
                bUseSelectedTarget = true;
            }

            if (bUseSelectedTarget)
            {
                SelectionRequest pTargetRequest = SingletonBehaviour<SelectionCache>.Instance.LastSelectOneTargetSelection;

                if (pTargetRequest == null)
                {
                    UnityEngine.Debug.LogWarning(string.Format("[{0}]: Target was null", this.GetType().ToString()));
                    yield break;
                }

                if (pTargetRequest.Creatures != null)
                {
                    // A copy is made so that adding battlefield creature cards does not change the
                    // target group's own creature list.
                    List<Creature> targetGroupCreatures = new List<Creature>(targetGroup.Creatures);
                    foreach (Card c in targetGroup.Cards)
                    {
                        if (c.IsCreature && c.Location == LocationType.Battlefield)
                        {
                            targetGroupCreatures.Add(c.GetComponent<Creature>());
                        }
                    }

                    foreach (Creature pCreature in targetGroupCreatures)
                    {
                        // Each collected creature fights every creature from the stored selection.
                        CoreTask pTask = CoreTask.Wrap(DoFight(pCreature, pTargetRequest.Creatures, actionData));

                        if (pTask.Prime())
                        {
                            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
                        }
                    }
                }
            }
            else
            {
                int iCount;

                // A set variable count type overrides the plain count, which is then evaluated
                // against the current ability event.
                if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
                {
                    iCount = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData);
                }
                else
                {
                    iCount = actionData.Count;
                }

                if (iCount > 0)
                {
                    // ExtraBoolValue picks creatures from the end of the battlefield list, and
                    // ForcedAction makes the creature fight its own side.
                    bool bFromLast = actionData.ExtraBoolValue;
                    bool bFightAllies = actionData.ForcedAction;

                    foreach (Creature pCreature in targetGroup.Creatures)
                    {
                        PlayerController pOpponent;

                        if (!bFightAllies)
                        {
                            pOpponent = GameController.Instance.GetNextPlayerController(pCreature.Card.Controller);
                        }
                        else
                        {
                            pOpponent = pCreature.Card.Controller;
                        }

                        List<Creature> lCreatures = pOpponent.BattlefieldController.GetCreatures();

                        if (bFromLast)
                        {
                            lCreatures.Reverse();
                        }

                        // The count is clamped to the creatures available, e.g. 3 requested
                        // against 2 creatures fights both.
                        iCount = System.Math.Min(lCreatures.Count, iCount);
                        lCreatures = lCreatures.GetRange(0, iCount);

                        CoreTask pTask = CoreTask.Wrap(DoFight(pCreature, lCreatures, actionData));

                        if (pTask.Prime())
                        {
                            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fights one creature against each creature in the list, one after another.
        /// </summary>
        protected IEnumerator DoFight(Creature pCreature, List<Creature> lCreatures, ActionData pActionData)
        {
            foreach (Creature pOpponentCreature in lCreatures)
            {
                // An opponent with no toughness left is skipped, so it neither takes nor deals
                // damage.
                if (pOpponentCreature.CurrentToughness <= 0)
                {
                    continue;
                }

                // The attacker deals its damage first, then the opponent deals damage back; both
                // use the same action data.
                CoreTask pTask = CoreTask.Wrap(DealDamageAction.DoDealDamageToCreature(pCreature, pOpponentCreature, pActionData));

                if (pTask.Prime())
                {
                    yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
                }

                pTask = CoreTask.Wrap(DealDamageAction.DoDealDamageToCreature(pOpponentCreature, pCreature, pActionData));

                if (pTask.Prime())
                {
                    yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
                }
            }

            // Destroyed creatures are checked once, after every exchange in the list, rather than
            // after each one.
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DealDamageAction.DoCheckDestroyedCreatures());
        }
    }
}
