/*
 * Discards cards for an ability. First it computes a discard count, then asks each targeted
 * player's card controller to discard that many cards. After that, it discards up to the same
 * count from the targeted cards, creatures and supports, in the order set by the target priority.
 * Only cards in hand without madness are discarded in that second step.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.DiscardCard)]
    public class DiscardCardAction : ActionBase
    {
        public DiscardCardAction()
        {
        }

        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            int count = 0;

            // The count comes first from VariableCountData, then from the older VariableCount
            // fields, and otherwise from Count with a floor of one. For example, a Count of 0 or
            // -2 still discards one card.
            if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
                count = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData);
            else if (actionData.VariableCount != ActionVariableCount.None)
                count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, abilityEventData.SourceCard, actionData.VariableCountMultiplier, actionData.MultiplierType, actionData.ClampVariableData, abilityEventData.MatchResult, abilityEventData.ValidMatches);
            else
                count = Mathf.Max(1, actionData.Count);

            // Each targeted player discards the full count separately. Two players with a count of
            // 2 means four discard calls.
            for (int j = 0; j < targetGroup.Players.Count; j++)
            {
                for (int i = 0; i < count; i++)
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(targetGroup.Players[j].CardController.DoDiscardCard(actionData.TargetPriority, actionData.ExtraBoolValue));
                }
            }

            int discarded = 0;
            // Creatures and supports are appended to the target group's own card list, so the
            // group is changed for any later reader.
            if (targetGroup.Creatures.Count > 0)
            {
                foreach (Creature creature in targetGroup.Creatures)
                {
                    targetGroup.Cards.Add(creature.Card);
                }
            }

            if (targetGroup.Supports.Count > 0)
            {
                foreach (Support support in targetGroup.Supports)
                {
                    targetGroup.Cards.Add(support.Card);
                }
            }
            // Cards are sorted by ascending stack index. Random then shuffles this order,
            // FirstToLast reverses it, and any other priority keeps it.
            targetGroup.Cards.Sort((x, y) => x.GetIndexInStack().CompareTo(y.GetIndexInStack()));

            switch (actionData.TargetPriority)
            {
                case TargetPriority.Random:
                    GetRandomScope().Shuffle(targetGroup.Cards);
                    break;
                case TargetPriority.FirstToLast:
                    targetGroup.Cards.Reverse();
                    break;
            }

            // Stops once count cards are discarded. Example: with a count of 2 and three sorted
            // cards where the middle one has madness, the first and third are discarded.
            for (int i = 0; i < targetGroup.Cards.Count && discarded < count; i++)
            {
                bool isInHand = targetGroup.Cards[i].Location == LocationType.Hand;
                bool hasMadness = targetGroup.Cards[i].HasMadness;

                bool canBeDiscarded = isInHand && !hasMadness;

                if (canBeDiscarded)
                {
                    CoreTask task = CoreTask.Wrap(targetGroup.Cards[i].Owner.CardController.DoDiscardCard(targetGroup.Cards[i], true, actionData.ExtraBoolValue));
                    if (task.Prime())
                        yield return CoroutineHelper.Instance.StartCoroutine(task);
                    discarded++;
                }
            }
        }
    }
}
