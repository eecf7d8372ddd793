/*
 * Decides whether a mana-drain event should fire an ability, and builds that ability's rules text.
 * CheckAny handles abilities that watch other cards. It passes only when a trigger card is
 * present, the card matches the filter, the self-exclusion rule holds and the controller rule
 * holds. CheckThis accepts every event. The own-card description returns the base logic-error
 * string, so only the any-card form produces readable text.
 */
using UnityEngine;
using MTGPQ.Model;
using MTGPQ.Data;
using System.Text;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnCardManaIsDrained)]
    public class OnCardManaIsDrainedTrigger : TriggerBase
    {
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Any missing piece of event or filter data rejects the event instead of throwing.
            if (abilityEventData == null ||
				abilityEventData.TriggerCard == null ||
                abilityData == null ||
                abilityData.Filter == null)
            {
                return false;
            }

            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
                return false;

            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            // The controller rule runs only when a source controller is set; otherwise any
            // controller passes. With DontControl the ability fires only when the context
            // controller differs from the source controller. With Control it fires only when they
            // are the same.
            if (abilityEventData.SourceController)
            {
                if (abilityData.Filter.AbilityControlType != ControlType.Any)
                {
                    if (abilityData.Filter.AbilityControlType == ControlType.DontControl)
                    {
                        if (abilityEventData.ContextController == abilityEventData.SourceController)
                            return false;
                    }
                    if (abilityData.Filter.AbilityControlType == ControlType.Control)
                    {
                        if (abilityEventData.ContextController != abilityEventData.SourceController)
                            return false;
                    }
                }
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

            // The text is built as, for example, "Whenever you drain <subject>," with an optional
            // conditions clause after it. Each piece ends in a comma.
            sb.Append("Whenever");

            // filter control
            if(filter.AbilityControlType == ControlType.Control)
            {
                sb.Append(" you drain");
            }
            else if (filter.AbilityControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent drains");
            }
            else
            {
                sb.Append(" any player drain");
            }

            // filter subject
            sb.AppendFormat(" {0},", DescriptionGenerator.GetSubject(filter, "mana", false));

            // condition
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }
    }
}
