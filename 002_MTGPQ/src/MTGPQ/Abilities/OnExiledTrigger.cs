/*
 * Trigger resolver for a card being exiled. CheckThis, for the ability's own card, checks only the
 * zone the card held before exile. CheckAny, for other cards, runs a series of rejections in
 * order: the shared card filter, ExcludeSelf, the controller relation, the previous zone, and
 * three converted-cost comparisons. It returns false at the first failure. The description methods
 * build "When/Whenever ... is exiled" text plus any conditions, and effects refer back to the card
 * as "that card".
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using System.Linq;
using System.Text;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnExiled)]
    public class OnExiledTrigger : TriggerBase
    {
        public OnExiledTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Needs a filter. A LastLocationType of Any or None skips the zone test; any other
            // value must equal the card's PreviousLocation.
            if (abilityData.Filter.LastLocationType != LocationType.Any && abilityData.Filter.LastLocationType != LocationType.None)
            {
                if (abilityEventData.TriggerCard.PreviousLocation != abilityData.Filter.LastLocationType)
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }
            if (abilityData.Filter != null && abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            if (abilityData.Filter != null)
            {
                switch (abilityData.Filter.ControlType)
                {
                    case ControlType.Control:
                        if (abilityEventData.SourceController != abilityEventData.TriggerController)
                        {
                            return false;
                        }
                        break;
                    case ControlType.DontControl:
                        if (abilityEventData.SourceController == abilityEventData.TriggerController)
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Unlike CheckThis, this compares the filter's LocationType, not LastLocationType,
            // with PreviousLocation. None and Any again act as wildcards.
            if (abilityData.Filter.LocationType != abilityEventData.TriggerCard.PreviousLocation && abilityData.Filter.LocationType != LocationType.None && abilityData.Filter.LocationType != LocationType.Any)
            {
                return false;
            }
            // Each cost comparison is skipped when its ComparisonType is None. Otherwise Check
            // receives the card's accumulated, remaining or total converted casting cost, with
            // null in place of the event data.
            if(abilityData.Filter.ConvertedCostAccumulated.ComparisonType != ComparisonType.None && !abilityData.Filter.ConvertedCostAccumulated.Check(abilityEventData.TriggerCard.Mana.ConvertedCastingCostAccumulated, null))
            {
                return false;
            }
            if (abilityData.Filter.ConvertedCostRemaining.ComparisonType != ComparisonType.None && !abilityData.Filter.ConvertedCostRemaining.Check(abilityEventData.TriggerCard.Mana.ConvertedCastingCostRemaining, null))
            {
                return false;
            }
            if (abilityData.Filter.ConvertedCost.ComparisonType != ComparisonType.None && !abilityData.Filter.ConvertedCost.Check(abilityEventData.TriggerCard.Mana.ConvertedCastingCost, null))
            {
                return false;
            }
            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("When {0} is exiled,", card.Title);
            // The "and was on" clause comes after the comma already written. For example,
            // LastLocationType Battlefield gives "When X is exiled, and was on Battlefield".
            if (abilityData.Filter.LastLocationType != LocationType.Any && abilityData.Filter.LastLocationType != LocationType.None)
            {
                sb.AppendFormat(" and was on {0}", abilityData.Filter.LastLocationType.ToString());
            }

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;

            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card"));
            sb.AppendFormat(" is exiled,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            return "that card";
        }
    }
}
