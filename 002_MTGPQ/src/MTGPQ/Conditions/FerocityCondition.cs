/*
 * Checks whether the chosen side controls a creature whose base power reaches a configured
 * threshold, and gives matching text. Check takes creatures from the source controller's
 * battlefield for Control, or from the next player's battlefield for DontControl. It returns true
 * at the first creature at or above the threshold.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections.Generic;
using MTGPQ.Utilities;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.Ferocity)]
    public class FerocityCondition : ConditionBase
    {
        public override bool Check(Abilities.AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
			var filterData = conditionData.Filter;
            List<Creature> creatureList = new List<Creature>();
			// Any other control type leaves the list empty, so Check returns false.
			if (filterData.ControlType == ControlType.Control)
            {
                creatureList.AddRange(pAbilityEventData.SourceController.BattlefieldController.GetCreatures());
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                creatureList.AddRange(GameController.GetNextPlayerController(pAbilityEventData.SourceController).BattlefieldController.GetCreatures());
            }

			foreach (var creature in creatureList)
			{
				int power = creature.Stats.BasePower;
                // The threshold is read from configuration for each creature, falling back to 0.
                // With that fallback, any creature with base power of 0 or more passes.
                int ferocity_base_power = GameUtility.GetConfigurationValueInt("ferocity_base_power", 0);
				if (power >= ferocity_base_power)
				{
					return true;
				}
			}

			return false;
        }

        public override string GetDescription(CardData pCard, ConditionData conditionData)
        {
			var filterData = conditionData.Filter;
			if (filterData.ControlType == ControlType.Control)
			{
				return "you have Ferocity";
			}
			else if (filterData.ControlType == ControlType.DontControl)
			{
				return "your opponent have Ferocity";
			}

            // Control types other than these two get this placeholder text.
            return "?error?";
        }
    }
}
