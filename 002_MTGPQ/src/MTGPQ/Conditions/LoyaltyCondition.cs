/*
 * Compares accumulated planeswalker loyalty against the filter's count comparison. The player
 * checked starts as the ability's source controller. It is swapped for the other side, human or
 * AI, when the filter asks for a player the source doesn't control and any source is allowed. The
 * description builds a subject such as "the opponent has", then adds DescriptionGenerator's
 * comparison phrase and the word loyalty.
 */
using System;
using System.Text;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.LoyaltyCount)]
    public class LoyaltyCondition : ConditionBase
    {
        public LoyaltyCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            // No filter means there is no count comparison to test, so the condition fails.
            if (conditionData.Filter == null)
            {
                return false;
            }
            FilterData filterData = conditionData.Filter;
            Controller.PlayerController player = pAbilityEventData.SourceController;
            //if all players are acceptable and checking planeswalker we get the other one
            if (filterData.ControlType == ControlType.DontControl && conditionData.SourceType == SourceType.Any)
            {
                if (player.IsHumanPlayer())
                {
                    player = pAbilityEventData.SourceController.GameController.GetAIPlayer();
                }
                else
                {
                    player = pAbilityEventData.SourceController.GameController.GetHumanPlayer();
                }
            }
            // The ability event data travels with the Accumulated loyalty value so the count
            // comparison can use it.
            return (filterData.Count.Check(player.PlaneswalkerAbilityController.PlaneswalkerAbilityPool.Accumulated, pAbilityEventData));
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;
            if (filterData.Count == null)
            {
                return string.Empty;
            }
            StringBuilder stringBuilder = new StringBuilder();
            // Only This and Any add a subject; other source types leave just the loyalty phrase.
            switch (conditionData.SourceType)
            {
                case SourceType.This:
                    stringBuilder.AppendFormat("{0} has", "you");
                    break;
                case SourceType.Any:
                    if (conditionData.Filter.ControlType == MTGPQ.Data.ControlType.Any)
                    {
                        stringBuilder.AppendFormat("{0} has", "ERR");
                    }
                    else if (conditionData.Filter.ControlType == MTGPQ.Data.ControlType.Control)
                    {
                        stringBuilder.AppendFormat("{0} has", "you");
                    }
                    else
                    {
                        stringBuilder.AppendFormat("{0} has", "the opponent");
                    }
                    break;
            }
            stringBuilder.AppendFormat(" {0} loyalty", DescriptionGenerator.GetComparisonValue(filterData.Count, false));
            return stringBuilder.ToString();
        }
    }
}
