/*
 * Decides whether a creature's attack fires an ability before the attack happens, and writes the
 * rules text. The card-scoped check accepts every event. CheckAny accepts all events when there is
 * no filter. Otherwise it applies, in order, self-exclusion, a counter comparison, a location
 * match and the shared card filter, and returns at the first failure. The subject overrides name
 * the attacker and the blocker for later effect text.
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPreCreatureAttack)]
    public class OnPreCreatureAttackTrigger : TriggerBase
    {
        public OnPreCreatureAttackTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // A null filter puts no limit on which attacking card qualifies.
            if (pAbilityData.Filter == null)
            {
                return true;
            }

            //Check exl self.
            if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }

            //Check Counters.
            if (pAbilityData.Filter.Counters != null)
            {
                // A counter requirement cannot be judged without a triggering card, so a missing
                // card fails instead of matching.
                if (pAbilityEventData.TriggerCard == null)
                {
                    return false;
                }

                // Counters are read from the triggering card's Stats component and judged by the
                // filter's comparison object.
                Stats stats = pAbilityEventData.TriggerCard.GetComponent<Stats>();
                if (!pAbilityData.Filter.Counters.Check(stats.Counters, null))
                {
                    return false;
                }
            }

            //Location.
            if (pAbilityData.Filter.LocationType != LocationType.None)
            {
                // LocationType.None means there is no location requirement. Any other value must
                // equal the card's current Location.
                if (pAbilityData.Filter.LocationType != pAbilityEventData.TriggerCard.Location)
                {
                    return false;
                }
            }

            //Check card against filter.
            if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
            {
                // The shared filter runs last, after the cheaper field checks have had the chance
                // to reject.
                return false;
            }

            return true;
        }

        /// <summary>
        /// The card's own title fills the sentence, and conditions follow only when the list is
        /// non-empty.
        /// </summary>
        protected override string GetDescriptionThis(CardData card, AbilityData pAbilityData)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("When {0} is about to attack,", card.Title);

            if (pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, pAbilityData.Conditions));
            }
            return builder.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            FilterData subject = abilityData.Filter;
            builder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(subject, "card", false));

            // The counter clause appears only when a comparison is set with a value above zero.
            // For example, a value of 0 leaves it out of the text.
            if (subject.Counters != null && subject.Counters.Value > 0)
            {
                builder.AppendFormat(" with {0} +1/+1 counters on it", DescriptionGenerator.GetComparisonValue(subject.Counters, false));
            }
            builder.AppendFormat(" is about to attack,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Effect text calls the triggering card the attacking creature and the context subject the
        /// blocking creature.
        /// </summary>
        public override string GetTriggerSubject(CardData card, AbilityData abilityData) { return "the attacking creature"; }
        public override string GetContextSubject(CardData card, AbilityData abilityData) { return "the blocking creature"; }
    }
}
