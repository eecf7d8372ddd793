/*
 * Checks mana devotion for the filter's colors against the filter's Count. Check gets the colors
 * from ActionBase.GetColorsFromFilter using the battle random scope and the players from
 * GetPlayersInAbility. It then either sums devotion over every color and player or looks for any
 * single color and player pair that passes. GetDescription lists the colors and the comparison.
 */
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Model;
using System.Collections.Generic;
using System.Text;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.DevotionCount)]
    public class DevotionCountCondition : ConditionBase
    {
        public DevotionCountCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData sourceFilterData = pConditionData.Filter;
            List<ManaColor> lColors = ActionBase.GetColorsFromFilter(pAbilityEventData, pConditionData.Filter, GetRandomScope());
            bool add = pConditionData.ExtraBoolValue;

            bool checks = false;

            // No resolved colors means the condition fails.
            if (lColors.Count > 0)
            {
                List<PlayerController> lPlayerControllers = GetPlayersInAbility(pAbilityEventData, pConditionData);

                // Example: colors Red and Green, with Red devotion 3 and Green devotion 2 for one
                // player; if Count accepts 5 but neither 3 nor 2, the summing mode passes and the
                // per-pair mode fails.
                if (add)
                {
                    int result = 0;
                    foreach (var color in lColors)
                    {
                        foreach (var player in lPlayerControllers)
                        {
                            int devotion = player.ManaController.GetDevotion(color);
                            result += devotion;
                        }
                    }

                    if (sourceFilterData.Count.Check(result, pAbilityEventData))
                        checks = true;
                }
                else
                {
                    foreach (var color in lColors)
                    {
                        foreach (var player in lPlayerControllers)
                        {
                            int devotion = player.ManaController.GetDevotion(color);
                            
                            if (sourceFilterData.Count.Check(devotion, pAbilityEventData))
                            {
                                checks = true;
                                break;
                            }
                        }

                        // Stops at the first passing pair; the inner break only leaves the player
                        // loop.
                        if (checks)
                            break;
                    }
                }
            }

            return checks;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData sourceFilterData = conditionData.Filter;

            if (sourceFilterData.Count == null)
                return string.Empty;

            StringBuilder description = new StringBuilder();

            // The source type This is not supported and yields only an error text.
            if (conditionData.SourceType == SourceType.This)
            {
                description.Append(" ERROR, 'this' not supported ");
            }
            else
            {
                if (sourceFilterData.ControlType == ControlType.Control)
                {
                    description.Append("You");
                }
                else if (sourceFilterData.ControlType == ControlType.DontControl)
                {
                    description.Append("Your Opponent");
                }
                else
                {
                    description.Append("Any player");
                }
                description.Append(" has");

                // Wording for the summing mode that ExtraBoolValue selects in Check.
                if (conditionData.ExtraBoolValue)
                {
                    description.Append(" a sum of");
                }

                string color = string.Empty;
                // Builds " A, B and C" for three colors and " A and B" for two: commas go before
                // middle entries and " and" before the last. A null filter or color list leaves
                // the loop unrun and the color text empty.
                for (int i = 0; i < sourceFilterData.ManaColorFilter?.ManaColors?.Count; ++i)
                {
                    if (i > 0 && i < sourceFilterData.ManaColorFilter.ManaColors.Count - 1)
                        color += ",";
                    else if (i == sourceFilterData.ManaColorFilter.ManaColors.Count - 1 && i > 0)
                        color += " and";

                    color += " " + sourceFilterData.ManaColorFilter.ManaColors[i].ToString();
                }

                description.AppendFormat(" {0}{1} Devotion", DescriptionGenerator.GetComparisonValue(sourceFilterData.Count), color);
            }

            return description.ToString();
        }
    }
}
