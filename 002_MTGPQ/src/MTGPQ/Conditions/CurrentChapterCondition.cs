/*
 * Checks the source card's current chapter count against the filter's Count and describes that
 * requirement. The chapter count comes from the Stats of the source card's Support component, or
 * from its Creature component when there is no Support.
 */
using System.Text;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using UnityEngine;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.CurrentChapter)]
    public class CurrentChapterCondition : ConditionBase
    {
        //
        // Methods
        //
        public CurrentChapterCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            if (conditionData.Filter == null)
                return false;

            var filter = conditionData.Filter;

            Stats stats = null;
            // Support is looked at first, so a card with both components uses the Support stats.
            if (stats == null)
            {
                var support = pAbilityEventData.SourceCard.GetComponent<Support>();
                if (support != null)
                    stats = support.Stats;
            }
            if (stats == null)
            {
                var creature = pAbilityEventData.SourceCard.GetComponent<Creature>();
                if (creature != null)
                    stats = creature.Stats;
            }

            // A source card with neither component fails the condition.
            if (stats != null)
            {
                int chapterCount = stats.GetCurrentChapter();
                return filter.Count.Check(chapterCount);
            }

            return false;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;

            // Without a Count there is nothing to compare, so the description is empty.
            if (filterData.Count == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            // SourceType values other than This and Any add no subject, so the text starts at "
            // at".
            switch (conditionData.SourceType)
            {
                case SourceType.This:
                    sb.AppendFormat("{0} is", cardData.Title);
                    break;
                case SourceType.Any:
                    sb.AppendFormat("{0} is", "the owner of the card");
                    break;
            }

            sb.AppendFormat(" at {0} chapter count", DescriptionGenerator.GetComparisonValue(filterData.Count));

            // DifferenceGreaterEqual phrases the count as a comparison against the ability's
            // target.
            if (filterData.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual)
            {
                sb.Append(" than the target of the ability");
            }

            return sb.ToString();
        }
    }
}
