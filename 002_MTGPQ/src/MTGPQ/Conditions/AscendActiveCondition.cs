/*
 * Reports whether Ascend is active for the players picked by the filter and source type, inverting
 * the result when the filter's count is nonzero. It also builds description text naming the player
 * and the state being asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Controller;

namespace MTGPQ.Conditions
{
	[ConditionResolverAttribute(ConditionType.AscendActive)]
	public class AscendActiveCondition : ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
		{
			if (conditionData.Filter == null)
			{
				return false;
			}

			FilterData filterData = conditionData.Filter;
			TargetGroup targetGroup = pAbilityEventData.TargetGroup;

			List<PlayerController> playersForCheck = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, conditionData.Filter, conditionData.SourceType, GameController);
			bool isAscendCheck = false;
			// The flag becomes true once any checked player has Ascend active. With no players, it
			// stays false.
			foreach (PlayerController playerController in playersForCheck)
			{
				if (playerController.CardController.IsAscendActive())
				{
					isAscendCheck = true;
				}
			}

			// With no Count or a Value of 0, the check asks for Ascend to be active; any nonzero
			// Value asks for it to be inactive. For example, Value 1 with one player whose Ascend
			// is active returns false.
			return (filterData.Count != null && filterData.Count.Value != 0) ? !isAscendCheck : isAscendCheck;
		}

		public override string GetDescription(CardData cardData, ConditionData conditionData)
		{
			FilterData filter = conditionData.Filter;

			if(filter.Count == null)
			{
				return string.Empty;
			}

			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// The subject text covers only This and Any. Other source types, or Any with a control
			// type not listed here, leave the subject empty.
			switch(conditionData.SourceType)
			{
			case SourceType.This:
				builder.Append("You has");
				break;
			case SourceType.Any:
				if (conditionData.Filter != null)
				{
					if (conditionData.Filter.ControlType == ControlType.Any)
					{
						builder.Append("You or Opponent has");
					}
					else if (conditionData.Filter.ControlType == ControlType.DontControl)
					{
						builder.Append("Opponent has");
					}
					else if (conditionData.Filter.ControlType == ControlType.Control)
					{
						builder.Append("You has");
					}
				}
				break;
			}

			// This mirrors the inversion in Check: a nonzero Value describes the not-activated
			// case.
			if(filter.Count.Value != 0)
			{
				builder.Append(" Ascend not-Activated");
			}
			else
			{
				builder.Append(" Ascend Activated");
			}

			return builder.ToString();
		}
	}
}
