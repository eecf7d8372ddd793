/*
 * Fires abilities when a card is copied, and writes their text. Only the any-card form is
 * meaningful: CheckThis logs an error and rejects the event, and the own-card description returns
 * the base logic-error string. CheckAny accepts a copy when the copied card matches the filter. If
 * ExcludeSelf is set, the copied card must also not be the ability's own source.
 */
using UnityEngine;
using MTGPQ.Data;
using System.Text;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnCopyCard)]
    public class OnCopyCardTrigger : TriggerBase
    {
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError("[OnCopyCardTrigger] 'SourceType.This' (i.e. The card) can not copy cards!");
            return false;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // check card data
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
                return false;

            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return kLogicErrorString;
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // filter
            var filter = abilityData.Filter;

            // An example result is "Whenever you copy <subject>,", with any conditions added as a
            // further comma-ended clause.
            sb.Append("Whenever");

            // filter control
            if (filter.ControlType == ControlType.Control)
            {
                sb.Append(" you copy");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent copy");
            }
            else
            {
                sb.Append(" any player copy");
            }

            // filter subject
            sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetSubject(filter, "card", false));

            // condition
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Overrides the phrase used for the triggering card with a fixed one.
        /// </summary>
        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            return "that copy";
        }
    }
}
