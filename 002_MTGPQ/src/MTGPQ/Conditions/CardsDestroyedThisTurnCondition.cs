/*
 * Counts the cards destroyed or stripped of reinforcement in the latest turn recorded in
 * CombatLog, and compares that count with the filter's Count. Check walks every phase and entry of
 * that turn and keeps each target card that passes AbilityUtils.CheckCard. It then hands the tally
 * to Count.Check. GetDescription words the same rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.CardsDestroyedThisTurn)]
    public class CardsDestroyedThisTurnCondition : Conditions.ConditionBase
    {
        public CardsDestroyedThisTurnCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            var combaLog = CombatLog.Instance;
            // A missing combat log, filter or Count makes the condition fail rather than pass.
            if (combaLog == null)
            {
                return false;
            }
            if (pConditionData == null || pConditionData.Filter == null || pConditionData.Filter.Count == null)
            {
                return false;
            }

            // Only SourceType Any is handled; every other source type returns false.
            if (pConditionData.SourceType == SourceType.Any)
            {
                // TurnsCount - 1 is the most recent turn, for example index 2 when three turns are
                // logged; a null turn gives false.
                var turn = combaLog.GetTurn(combaLog.TurnsCount - 1);

                if (turn != null)
                {
                    var destroyedCards = new List<Card>();
                    foreach (var phase in turn.Phases)
                    {
                        foreach (var entry in phase.Entries)
                        {
                            if (entry.EntryType == BattleLogEntryType.CardDestroyed || entry.EntryType == BattleLogEntryType.CardLoseReinforce)
                            {
                                // Each card is checked against its own controller, not the
                                // ability's. A card named by two matching entries is added twice
                                // and so counts twice.
                                if (AbilityUtils.CheckCard(entry.TargetCard, pConditionData.Filter, entry.TargetCard.Controller, pAbilityEventData))
                                {
                                    destroyedCards.Add(entry.TargetCard);
                                }
                            }
                        }
                    }
                    return pConditionData.Filter.Count.Check(destroyedCards.Count, pAbilityEventData);
                }
            }

            return false;
        }

        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            FilterData filter = pConditionData.Filter;
            var sb = new StringBuilder();
            sb.AppendFormat(" {0}", Model.DescriptionGenerator.GetSubject(filter, "permanent", false));
            sb.Append(" have died or lost reinforcement this turn");
            return string.Format("{0}", sb.ToString());
        }
    }
}
