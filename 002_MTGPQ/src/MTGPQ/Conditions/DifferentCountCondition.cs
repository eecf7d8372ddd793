/*
 * Tests whether the cards matching a filter carry enough distinct values of a chosen card
 * variable, and builds the rule text. Check collects and filters the cards, then reads each card's
 * value for the condition's variable count type. It compares the number of distinct values with
 * the filter's count rule. GetDescription builds wording from the control type, the filter
 * subject, the location and the variable type's name.
 */
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace MTGPQ.Conditions
{
	[ConditionResolver(ConditionType.DifferentCount)]
	public class DifferentCountCondition : ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
		{
			var filterData = conditionData.Filter;
			var filterDataExtra = conditionData.FilterDataExtra;
			// With no filter or no count there is nothing to compare, so the condition passes.
			if (filterData == null || filterData.Count == null)
			{
				return true;
			}
			var cardList = AbilityUtils.GetCardsFromLocation(pAbilityEventData, filterData, GameController);
			ApplyFilter(cardList, pAbilityEventData, filterData);

			// Duplicate values collapse: cards with values 2, 2 and 5 give a distinct count of 2,
			// which is what the count rule sees. An empty card list gives 0.
			HashSet<int> countValueSet = new HashSet<int>();
			VariableCountType variableCountType = conditionData.VariableCountType;
			foreach (var card in cardList)
			{
				int cardVariableValue = card.GetVariableValue(variableCountType, true);
				countValueSet.Add(cardVariableValue);
			}
			bool toReturn = filterData.Count.Check(countValueSet.Count, null);
			return toReturn;
		}

		public override string GetDescription(CardData cardData, ConditionData conditionData)
		{
			var filterData = conditionData.Filter;
			var filterDataExtra = conditionData.FilterDataExtra;
			
			if (filterData.Count == null)
			{
				return string.Empty;
			}
			var strBuilder = new StringBuilder();
			switch (filterData.ControlType)
			{
				case ControlType.Control:
					strBuilder.Append("you have");
					break;
				case ControlType.DontControl:
					strBuilder.Append("your opponent has");
					break;
				default:
					if (filterData.Count != null && filterData.Count.Value > 0)
					{
						strBuilder.Append("there are");
					}
					else
					{
						strBuilder.Append("there is");
					}
					break;
			}
			
            AppendFilterText(strBuilder, filterData);

            if (filterDataExtra != null)
            {
                strBuilder.Append(", and these are");
                AppendFilterText(strBuilder, filterData);
            }

			switch (filterData.LocationType)
			{
				case LocationType.Battlefield:
					strBuilder.Append(" in play");
					break;
				case LocationType.Graveyard:
					strBuilder.Append(" in the graveyard");
					break;
				case LocationType.Hand:
					strBuilder.Append(" in hand");
					break;
				case LocationType.Library:
					strBuilder.Append(" in the library");
					break;
			}

			// Formatting the enum inserts its member name as it stands into the text.
			strBuilder.AppendFormat(" with different base value of {0}", conditionData.VariableCountType);

			return string.Format("{0}", strBuilder.ToString());
		}

		private void AppendFilterText(StringBuilder builder, FilterData filter)
		{
			// Equal to zero reads as "no cards". Other comparisons leave the number out of this
			// part.
			if (filter.Count != null && filter.Count.Value == 0 && filter.Count.ComparisonType == ComparisonType.Equal)
			{
				builder.Append(" no");
			}
			
			builder.AppendFormat(" {0}", DescriptionGenerator.GetSubject(filter, "card", false));

			if (filter.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual)
			{
				switch (filter.ControlType)
				{
					case ControlType.Control:
						builder.Append(" than your opponent");
						break;
					case ControlType.DontControl:
						builder.Append(" then you");
						break;
					default:
						break;
				}
			}
		}
	}
}
