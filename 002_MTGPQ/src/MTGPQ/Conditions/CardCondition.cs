/*
 * Decides whether a card sits first or last in its stack, or whether the first or last N cards
 * picked by a filter all pass that filter, and builds matching rules text. Check takes one of
 * three routes based on the condition data. With SourceType This it looks up the trigger card's
 * index in its own stack. With no filter or no Count it passes at once. Otherwise it fetches cards
 * through AbilityUtils.GetCardsFromLocation and tests them one by one. GetDescription builds
 * English from the same Position, Filter and ControlType fields.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.Card)]
    public class CardCondition : Conditions.ConditionBase
    {
        public CardCondition()
        {
        }

        /// <summary>
        /// Result starts false, so an unmatched target type or position falls through to false.
        /// </summary>
        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            var filter = conditionData.Filter;
            bool result = false;

            if (conditionData.SourceType == SourceType.This)
            {
                Card card = null;
                // Only TriggerCard yields a card here; any other TargetType leaves card null and
                // the check fails.
                switch (conditionData.TargetType)
                {
                    case TargetType.TriggerCard:
                        card = pAbilityEventData.TriggerCard;
                        break;
                }

                if (card != null)
                {
                    var pos = conditionData.Position;
                    // First needs index 0 and Last needs CardStack.Count - 1, for example 4 in a
                    // stack of five; any other Position gives false.
                    int indexCard = card.GetIndexInStack();
                    if (pos == StackPosition.First)
                    {
                        if (indexCard == 0)
                        {
                            result = true;
                        }
                    }
                    else if (pos == StackPosition.Last)
                    {
                        if (indexCard == card.CardStack.Count - 1)
                        {
                            result = true;
                        }
                    }
                }
            }
            else if (filter == null || filter.Count == null)
            {
                // With no filter or no Count there is nothing to compare against, so the condition
                // passes.
                result = true;
            }
            else
            {

                var cards = AbilityUtils.GetCardsFromLocation(pAbilityEventData, filter, GameController);

                var pos = conditionData.Position;
                // For Last, Reverse is called on the list before the scan, which always reads from
                // index 0.
                if (pos == StackPosition.Last)
                {
                    cards.Reverse();
                }

                // Only as many cards as exist are tested: Count 3 with two cards found checks two,
                // and with none found the loop never runs and result stays true.
                int count = Mathf.Min(filter.Count.Value, cards.Count);
                result = true;
                for (int i = 0; i < count; i++)
                {
                    // Each card must clear three tests in order: it is not the source card when
                    // ExcludeSelf is set, it matches filter.CardId, and it passes
                    // AbilityUtils.CheckCard for the source controller. The first card that fails
                    // stops the scan with false.
                    bool checkPassed = true;
                    if (filter.ExcludeSelf && (pAbilityEventData.SourceCard == cards[i]))
                    {
                        checkPassed = false;
                    }
                    else if (!cards[i].SatisfiesFilter(filter.CardId))
                    {
                        checkPassed = false;
                    }
                    else if (!AbilityUtils.CheckCard(cards[i], filter, pAbilityEventData.SourceController, pAbilityEventData))
                    {
                        checkPassed = false;
                    }
                    if (!checkPassed)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            var filter = conditionData.Filter;
            // Without a Count no text is produced at all.
            if (filter.Count == null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            if (conditionData.SourceType == SourceType.This)
            {
                switch (conditionData.TargetType)
                {
                    case TargetType.TriggerCard:
                        sb.Append("it");
                        break;
                    default:
                        sb.Append("unknown(").Append(conditionData.TargetType).Append(")");
                        break;
                }
                // Position is written by its enum name, giving for example "it is the First card".
                sb.Append(string.Format(" is the {0} card", conditionData.Position));
            }
            else
            {
                // Builds text like "the Last 2 ", then whose cards, the optional " no" and the
                // subject from DescriptionGenerator.
                sb.Append(string.Format("the {0} {1} ", conditionData.Position, conditionData.Filter.Count.Value));
                switch (filter.ControlType)
                {
                    case ControlType.Control:
                        sb.Append("your's");
                        break;
                    case ControlType.DontControl:
                        sb.Append("opponent's");
                        break;
                    default:
                        if (filter.Count != null && filter.Count.Value > 0)
                        {
                            sb.Append("there are");
                        }
                        else
                        {
                            sb.Append("there is");
                        }
                        break;
                }
                // Only an Equal comparison against zero adds " no" before the subject.
                if (filter.Count != null && filter.Count.Value == 0 && filter.Count.ComparisonType == ComparisonType.Equal)
                {
                    sb.Append(" no");
                }

                sb.AppendFormat("{0}", Model.DescriptionGenerator.GetSubject(filter, "permanent", true));

                // Difference comparisons name the other side, picked by ControlType; other
                // ControlTypes add nothing here.
                if (filter.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual)
                {
                    switch (filter.ControlType)
                    {
                        case ControlType.Control:
                            sb.Append(" than your opponent");
                            break;
                        case ControlType.DontControl:
                            sb.Append(" than you");
                            break;
                    }
                }
            }
            return string.Format("{0}", sb.ToString());
        }

    }
}
