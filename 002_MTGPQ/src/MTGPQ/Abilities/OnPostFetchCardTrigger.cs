/*
 * Decides whether drawing a card fires an ability, and writes the matching rules text. CheckAny
 * first runs the shared card filter on the drawn card. It then drops the event when ExcludeSelf is
 * set and the drawn card is the ability's own card. The card-scoped check logs an error and
 * refuses every event. GetTriggerSubject lets later effect text refer to the drawn card as "that
 * card".
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPostFetchCard)]
    public class OnPostFetchCardTrigger : TriggerBase
    {
        public OnPostFetchCardTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError("[OnDrawCardTrigger] 'SourceType.This' (i.e. The card) can not draw cards!");
            return false;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            //Check card against filter.
            if(!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            // Both tests must pass, so swapping their order changes only which one rejects first,
            // not the result.
            if(abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData) { return kLogicErrorString; }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();

            FilterData subject = abilityData.Filter;
            builder.Append("Whenever");

            // Control picks "you draw", DontControl "your opponent draws", and anything else "any
            // player draws". The filter's subject wording for "card" and a comma follow.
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
            builder.AppendFormat(" {0},", DescriptionGenerator.GetSubject(subject, "card", false));


            // Conditions are appended only when present, each time after a space and with a
            // trailing comma.
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData) { return "that card"; }
    }
}
