/*
 * Decides whether a creature that is about to die fires an ability, and writes the rules text. The
 * card-scoped check accepts every event. CheckAny accepts everything when the ability has no
 * filter. Otherwise it requires three things: the triggering controller must match the filter
 * relative to the source's controller, the dying card must not be the source when ExcludeSelf is
 * set, and the shared card filter must pass. Both descriptions end with "is about to die,".
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPreCreatureDie)]
    public class OnPreCreatureDieTrigger : TriggerBase
    {
        public OnPreCreatureDieTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // Without a filter any dying card qualifies. With one, each check returns false at its
            // first failure.
            if (pAbilityData.Filter != null)
            {
                //Check controller.
                if (!ControllerMatchesFilter(pAbilityEventData.TriggerController, pAbilityEventData.SourceController, pAbilityData.Filter))
                {
                    // ControllerMatchesFilter compares who controls the dying card with who
                    // controls the ability's card.
                    return false;
                }

                //Check Exclude self.
                if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
                {
                    // ExcludeSelf stops an ability from reacting to its own card's death.
                    return false;
                }

                //Check card against filter.
                if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
                {
                    return false;
                }
            }
            // Reaching here means either no filter was set or all three checks passed.
            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("When {0} is about to die,", card.Title);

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
            // Only the filter's subject wording varies. With no conditions, the text ends right
            // after "is about to die,".
            builder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(subject, "card", false));

            builder.AppendFormat(" is about to die,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }
    }
}
