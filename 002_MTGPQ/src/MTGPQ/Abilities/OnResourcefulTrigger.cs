/*
 * Covers the trigger for drawing the second or later card in a turn. Neither check inspects the
 * event. The card-scoped check always refuses and CheckAny always accepts, so the checks here add
 * no limit of their own. The description reuses the drawer wording chosen by ControlType.
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnResourceful)]
    public class OnResourcefulTrigger : TriggerBase
    {
        public OnResourcefulTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return false;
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
            builder.Append("Whenever");

            // Control gives "you draw", DontControl "your opponent draws", and anything else "any
            // player draws".
            if (subject.ControlType == ControlType.Control)
            {
                builder.Append(" you draw");
            }
            else if (subject.ControlType == ControlType.DontControl)
            {
                builder.Append(" your opponent draws");
            }
            else
            {
                builder.Append(" any player draws");
            }
            // The ordinal phrase follows the drawer wording directly, and any conditions come
            // after it with a trailing comma.
            builder.Append(" the 2nd or later card in this turn");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Later effect text refers to the drawn card as "that card".
        /// </summary>
        public override string GetTriggerSubject(CardData card, AbilityData abilityData) { return "that card"; }
    }
}
