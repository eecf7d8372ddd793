/*
 * Post-combat-damage trigger. Its self check inspects the damaged target, carried as the event's
 * ContextCard and named "the damaged target" in effect text. The Any check inspects the card that
 * dealt the damage, carried as TriggerCard. A card-type list in the filter restricts the self
 * variant to damage against those types, and damage with no target card counts only when
 * Planeswalker is listed. Descriptions read "After X deals combat damage" with an optional list of
 * target types.
 */
using MTGPQ.Data;
using System;
using System.Text;
using MTGPQ.Model;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ;
using MTGPQ.View;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPostDealCombatDamage)]
    public class OnPostDealCombatDamage : TriggerBase
    {
        #region Constructors
        public OnPostDealCombatDamage()
            : base()
        {
        }
        #endregion

        #region Public Methods
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // An absent or empty type list means any target qualifies.
            if (abilityData.Filter.CardTypeFilter != null && abilityData.Filter.CardTypeFilter.CardTypes.Count > 0)
            {
                // With no context card, the hit passes only if Planeswalker is among the listed
                // types. Example: types {Creature, Planeswalker} pass, while {Creature} fails.
                if (null == abilityEventData.ContextCard)
                {
                    return abilityData.Filter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker);
                }

                // With a target card, the whole filter, not just its types, is applied to it.
                return CardMatchesFilter(abilityEventData.ContextCard, abilityData.Filter, abilityEventData);
            }

            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Filter is dereferenced for ExcludeSelf, so it is expected to be set.
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("After {0} deals combat damage",
                card.Title);

            if (abilityData.Filter.CardTypeFilter != null && abilityData.Filter.CardTypeFilter.CardTypes.Count > 0)
            {
                // Lists the same card types that CheckThis uses to restrict the target, passed
                // with BooleanOperator.Or.
                sb.AppendFormat(" to a {0}",
                                DescriptionGenerator.GetCollection(abilityData.Filter.CardTypeFilter.CardTypes, true, BooleanOperator.Or, false));
            }

            sb.Append(",");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            var filter = abilityData.Filter;
            sb.AppendFormat("After {0}",
                DescriptionGenerator.GetSubject(filter, "card", false));

            sb.AppendFormat(" deals combat damage,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }
        #endregion

        #region Protected Methods
        public override string GetContextSubject(CardData card, AbilityData abilityData)
        {
            // Effect text refers to the ContextCard through this phrase.
            return "the damaged target";
        }
        #endregion
    }
}
