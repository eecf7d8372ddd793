/*
 * Trigger resolver for destroyed gems. CheckThis accepts everything but its description is empty,
 * so only the Any form carries text. CheckAny applies the controller relation, then tests the
 * event's first color against the filter's color list. The Any description names who destroys and
 * which gems.
 */
using System.Linq;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnGemIsDestroyed)]
    public class OnGemIsDestroyedTrigger : TriggerBase
    {
        public OnGemIsDestroyedTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            PlayerController sourceController = pAbilityEventData.SourceController;
            // This reads Filter without a null check, so the trigger needs a filter. Any and other
            // ControlType values add no controller rule.
            if (pAbilityData.Filter.ControlType == ControlType.Control && pAbilityEventData.TriggerController != sourceController)
            {
                return false;
            }
            else if (pAbilityData.Filter.ControlType == ControlType.DontControl && pAbilityEventData.TriggerController == sourceController)
            {
                return false;
            }
            if (pAbilityData.Filter.ManaColorFilter != null)
            {
                // Only Colors[0] is tested, so with event colors [A, B] and filter [B] the event
                // is rejected. An event with no colors passes, and so does a missing
                // ManaColorFilter.
                if(pAbilityEventData.Colors.Count > 0 && !pAbilityData.Filter.ManaColorFilter.ManaColors.Contains(pAbilityEventData.Colors[0]))
                {
                    return false;
                }
            }
            
            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;

            sb.Append("whenever");
            if (filter.ControlType == ControlType.Control)
            {
                sb.Append(" you destroys");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent destroys");
            }
            else
            {
                sb.Append(" any player destroys");
            }
            sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetSubject(filter, "gem"));

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }
    }
}
