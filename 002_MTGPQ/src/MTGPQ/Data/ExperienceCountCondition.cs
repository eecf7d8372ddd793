/*
 * Compares the experience counters of the players an ability involves against the filter's count,
 * and describes the rule. Check gets the player list from GetPlayersInAbility. With ExtraBoolValue
 * set it tests the sum of all counters once. Otherwise it passes as soon as any single player's
 * counter passes.
 */
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Model;
using System.Collections.Generic;
using System.Text;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.ExperienceCounter)]
    public class ExperienceCountCondition : ConditionBase
    {
        public override bool Check(Abilities.AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
			var filterData = pConditionData.Filter;
            List<PlayerController> playerList = GetPlayersInAbility(pAbilityEventData, pConditionData);
            bool toReturn = false;

            if (pConditionData.ExtraBoolValue)
            {
                // Sum mode example: counters 2 and 3 give 5, so a rule of at least 4 passes even
                // though neither player reaches it alone.
                int sum = 0;
                foreach (var player in playerList)
                {
                    sum += player.ManaController.GetExperienceCounter();
                }
                return filterData.Count.Check(sum, pAbilityEventData);
            }

            // In per-player mode an empty player list leaves the result false, and the loop stops
            // at the first passing player.
            foreach (var player in playerList)
            {
                int counter = player.ManaController.GetExperienceCounter();
                toReturn |= filterData.Count.Check(counter, pAbilityEventData);
                if (toReturn)
                {
                    break;
                }
            }
            return toReturn;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
			var filterData = conditionData.Filter;
            if (filterData.Count == null)
            {
                return string.Empty;
            }
            
			var strBuilder = new StringBuilder();

            // SourceType.This yields error text instead of a sentence.
            if (conditionData.SourceType == SourceType.This)
            {
                strBuilder.Append(" ERROR, 'this' not supported ");
            }
            else
            {
                if (filterData.ControlType == ControlType.Control)
                {
                    strBuilder.Append("You");
                }
                else if (filterData.ControlType == ControlType.DontControl)
                {
                    strBuilder.Append("Your Opponent");
                }
                else
                {
                    strBuilder.Append("Any player");
                }
                strBuilder.Append(" has");
                // The "a sum of" wording matches the sum mode in Check.
                if (conditionData.ExtraBoolValue)
                {
                    strBuilder.Append(" a sum of");
                }
                strBuilder.AppendFormat(" {0} Experience", DescriptionGenerator.GetComparisonValue(filterData.Count, false));
            }

            return strBuilder.ToString();
        }
    }
}
