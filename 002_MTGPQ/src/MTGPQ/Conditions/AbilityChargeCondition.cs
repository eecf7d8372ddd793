/*
 * Checks the source card's ability charge count, read from its Stats component, against the
 * filter's count rule, and builds the matching description text. A missing filter fails the check.
 * Only SourceType.This is evaluated; any other source type logs a warning and fails.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Effects;

namespace MTGPQ.Conditions
{
	[ConditionResolverAttribute(ConditionType.AbilityCharge)]
	public class AbilityChargeCondition : ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
		{
			if (conditionData.Filter == null)
			{
				return false;
			}

			FilterData filterData = conditionData.Filter;
			TargetGroup targetGroup = pAbilityEventData.TargetGroup;

			if(conditionData.SourceType == SourceType.This)
			{
				Stats stats = pAbilityEventData.SourceCard.GetComponent<Stats>();
				int value = stats.GetAbilityCharges();
				// The pass or fail comes entirely from the filter's Count rule applied to this
				// single charge value.
				return filterData.Count.Check(value);
			}
			else
			{
				Debug.LogWarning(conditionData.SourceType + " not supported for " + GetType().Name);
				return false;
			}
		}

		public override string GetDescription(CardData cardData, ConditionData conditionData)
		{
			FilterData filter = conditionData.Filter;

			// A filter without a Count gives an empty description.
			if(filter.Count == null)
			{
				return string.Empty;
			}

			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.Append("you have");
			// For example, Equal with Value 0 builds "you have no ability charges".
			if (filter.Count.Value == 0 && filter.Count.ComparisonType == ComparisonType.Equal)
			{
				builder.Append(" no");
			}
			builder.AppendFormat(" ability charges");

			// The comparison wording is added only for DifferenceGreaterEqual with a Control or
			// DontControl filter.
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
				}
			}

			return string.Format("{0}", builder.ToString());
		}
	}
}
