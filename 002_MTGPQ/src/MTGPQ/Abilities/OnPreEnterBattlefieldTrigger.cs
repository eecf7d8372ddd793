/*
 * Decides whether a card entering the battlefield fires an ability, and writes the rules text. The
 * card-scoped check accepts every event. CheckAny runs the shared card filter first. When a filter
 * exists, it then rejects self-triggers under ExcludeSelf, compares the trigger's controller with
 * the source's according to ControlType, and can require a specific previous location. Later
 * effect text names the entering card "that creature".
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPreEnterBattlefield)]
    public class OnPreEnterBattlefieldTrigger : TriggerBase
    {
        public OnPreEnterBattlefieldTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        /// <summary>
        /// Each failing step returns false at once, so the order only decides which test rejects,
        /// not the outcome.
        /// </summary>
        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            //Check card against filter.
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            // The filter is checked for null before ExcludeSelf is read, so an ability without a
            // filter skips this test.
            if (abilityData.Filter != null && abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            if (abilityData.Filter != null)
            {
                switch (abilityData.Filter.ControlType)
                {
                    // Control requires the source and the entering card to share a controller, and
                    // DontControl requires different controllers. Any other ControlType, such as
                    // None, places no limit.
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
                }

                // Both Any and None mean there is no origin requirement.
                if (abilityData.Filter.LastLocationType != LocationType.Any && abilityData.Filter.LastLocationType != LocationType.None)
                {
                    // For example, a filter whose LastLocationType names one location rejects a
                    // card whose PreviousLocation is any other location.
                    if (abilityEventData.TriggerCard.PreviousLocation != abilityData.Filter.LastLocationType)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("When {0} enters the battlefield,", card.Title);

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            FilterData subject = abilityData.Filter;
            // Only the filter's subject wording varies between abilities, and conditions are
            // appended when the list is non-empty.
            builder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(subject, "card", false));

            builder.AppendFormat(" enters the battlefield,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData) { return "that creature"; }
    }
}
