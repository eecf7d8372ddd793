/*
 * Decides whether a card losing a shield fires an ability, and writes the rules text. Without a
 * filter, CheckAny accepts every event. Otherwise it rejects self-triggers under ExcludeSelf and
 * returns the shared card filter's result. The card-scoped check accepts every event. Both
 * descriptions phrase the event as losing a shield, and conditions are added only when present.
 */
using System.Text;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnShieldTakeDamage)]
    public class OnShieldTakeDamageTrigger : TriggerBase
    {
        public OnShieldTakeDamageTrigger() : base() { }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // A null filter lets any card's shield loss fire the ability.
            if (pAbilityData.Filter == null)
            {
                return true;
            }

            //Check exl self.
            if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }

            // Once self-exclusion has passed, the result is exactly CardMatchesFilter's answer for
            // the triggering card.
            return CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData);
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData) { return true; }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("When {0} loses a shield,", pCard.Title);

            if (pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(pCard, pAbilityData.Conditions));
            }
            return builder.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            FilterData subject = abilityData.Filter;
            // The subject comes from the filter's wording for "card". For example, with no
            // conditions the text ends at "loses a shield,".
            builder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(subject, "card", false));

            builder.AppendFormat(" loses a shield,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }
    }
}
