/*
 * Trigger resolver for gem conversions that fires only through CheckAny, because CheckThis always
 * rejects. CheckAny checks the controller relation with the base helper, then counts the converted
 * matches whose color is in the filter's color list. It hands that count to the filter's Count
 * comparison. The Any description names who converts and which gems, and the This description
 * returns the base error string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnGemConverted)]
    public class OnGemConvertedTrigger : TriggerBase
    {
        public OnGemConvertedTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return false;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            bool matched = false;

            FilterData filterData = pAbilityData.Filter;
            if (!ControllerMatchesFilter(pAbilityEventData.TriggerController, pAbilityEventData.SourceController, filterData))
            {
                return false;
            }
            List<ManaColor> matchColors = filterData.ManaColorFilter.ManaColors;
            List<Match> matches = pAbilityEventData.MatchResult.Matches;
            // This counts matches, not distinct colors. With filter colors [A] and match colors A,
            // A, B, the count is 2, which Count.Check then judges with the event data.
            int count = matches.Count(match => matchColors.Exists(color => match.Color == color));
            matched = filterData.Count.Check(count, pAbilityEventData);

            return matched;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return kLogicErrorString;
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;
            // Starts with a lower-case "whenever", unlike the other triggers' text.
            sb.Append("whenever");
            if(filter.ControlType == ControlType.Control)
            {
                sb.Append(" you convert");
            }
            else if(filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent converts");
            }
            else
            {
                sb.Append(" any player converts");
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
