/*
 * Checks where cards were by calling each card's SatisfiesFilter with the filter's location type.
 * For SourceType.This it tests one card, preferring the trigger card and falling back to the
 * source card. For other source types with a count, it gathers cards from the filter's location,
 * keeps those that pass both CheckCard and the location test, and compares how many remain with
 * the count. The description adds a phrase naming the location unless it is Any.
 */
using System;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Abilities;
using System.Collections.Generic;
using MTGPQ.Controller;

namespace MTGPQ.Conditions
{

    [ConditionResolver(ConditionType.PreviousLocation)]
    public class PreviousLocationCondition : ConditionBase
    {
        public PreviousLocationCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData filterData = pConditionData.Filter;
            if (filterData != null)
            {
                if (pConditionData.SourceType == SourceType.This)
                {
                    // The trigger card is tried first; the source card is consulted only when no
                    // trigger card is set.
                    Card card = pAbilityEventData.TriggerCard;
                    if (card != null)
                    {
                        return (card.SatisfiesFilter(pConditionData.Filter.LocationType));
                    }
                    card = pAbilityEventData.SourceCard;
                    if (card != null)
                    {
                        return (card.SatisfiesFilter(pConditionData.Filter.LocationType));
                    }
                }else if (filterData.Count != null) //other cards
                {
                    List<Card> targets = AbilityUtils.GetCardsFromLocation(pAbilityEventData, filterData, GameController);
                    // Walking backward lets RemoveAt drop cards without skipping the one that
                    // slides into the removed slot.
                    for (int i = targets.Count - 1; i >= 0; i--)
                    {
                        Card c = targets[i];
                        if (!AbilityUtils.CheckCard(c, filterData, pAbilityEventData.SourceController, pAbilityEventData) ||
                            !c.SatisfiesFilter(pConditionData.Filter.LocationType))
                        {
                            targets.RemoveAt(i);
                        }
                    }
                    return (filterData.Count.Check(targets.Count));
                }
            }
            // A missing filter, no card for This, or no count for other sources all end here as
            // false.
            return false;
        }
        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            if (pConditionData != null && pConditionData.Filter != null && pConditionData.Filter.LocationType != LocationType.Any)
            {
                string desc = string.Format(" from the {0}, ",pConditionData.Filter.LocationType.ToString());
                return desc;
            }
            return string.Empty;
        }
    }
}
