/*
 * Resolves the end-step trigger, which is bound to its trigger type through the TriggerResolver
 * attribute. CheckAny accepts every event, so the filter here only shapes the wording of the rules
 * text. The card-scoped path has no end step of its own: it logs an error, and its description is
 * kLogicErrorString.
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPostEndStep)]
    public class OnPostEndStepTrigger : TriggerBase
    {
        public OnPostEndStepTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError("[OnEndStepTrigger] 'SourceType.This' (i.e. The card) does not have an end step!");
            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData) { return kLogicErrorString; }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();

            FilterData subject = abilityData.Filter;
            builder.Append("At the beginning of");

            // Control yields "your", DontControl "your opponents", and any other value, None
            // included, "any players". For example, Control gives "At the beginning of your end
            // step,".
            if (subject.ControlType == ControlType.Control)
            {
                builder.Append(" your");
            }
            else if (subject.ControlType == ControlType.DontControl)
            {
                builder.Append(" your opponents");
            }
            else
            {
                builder.Append(" any players");
            }
            builder.Append(" end step,");


            // Conditions are added only when the list is non-null and non-empty, and the rendered
            // text is followed by a comma.
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return builder.ToString();
        }
    }
}
