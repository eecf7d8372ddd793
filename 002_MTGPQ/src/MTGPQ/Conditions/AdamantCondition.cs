/*
 * Checks whether the chosen players have Adamant in the given mana colors, and builds the
 * description text. Players come from AbilityUtils.GetPlayersFromLocation, using the filter and
 * the source type. The colors are the filter's colors, optionally merged with the source player's
 * mana colors. The filter's boolean operator decides how the HasAdamant results for each player
 * and color combine into one result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Controller;
using Solmevio.Utils;

namespace MTGPQ.Conditions
{
	[ConditionResolverAttribute(ConditionType.Adamant)]
	public class AdamantCondition: ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
		{
			FilterData filterData = conditionData.Filter;
			FilterData filterDataExtra = conditionData.FilterDataExtra;
			// No filter, or no color filter, counts as met. The other conditions here fail on a
			// missing filter instead.
			if (filterData == null || filterData.ManaColorFilter == null)
			{
				return true;
			}

			List<PlayerController> playersForCheck = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, conditionData.Filter, conditionData.SourceType, GameController);

			List<ManaColor> colorsForCheck = new List<ManaColor>(filterData.ManaColorFilter.ManaColors);
			// Adds the source player's mana colors without duplicates, which widens the set the
			// operator applies to.
			if (conditionData.ExtraBoolValue)			// Ability source player manas 
			{
				List<ManaColor> cardManaColors = pAbilityEventData.SourceController.Player.Mana.Colors;
				for (int c = 0; c < cardManaColors.Count; c++)
				{
					if (!colorsForCheck.Contains(cardManaColors[c]))
						colorsForCheck.Add(cardManaColors[c]);
				}
			}

			bool hasAdamant = false;
			// With Or, any player having Adamant in any listed color is enough. The break ends
			// only the color loop, so later players are still scanned but cannot reset the result.
			// With no players or colors, the result is false.
			if (filterData.ManaColorFilter.Operator == BooleanOperator.Or)
			{
				foreach (PlayerController playerController in playersForCheck)
				{
					foreach (ManaColor c in colorsForCheck)
					{
						if (playerController.ManaController.HasAdamant(c))
						{
							hasAdamant = true;
							break;
						}
					}
				}
			}
			else
			{
				// Any operator other than Or requires HasAdamant to be true for every player and
				// color, and Non requires it to be false for every pair. Both loops stop at the
				// first failing pair. With no players or colors, the result is true. For example,
				// with Non and two colors, a player having Adamant in one of them gives false.
				hasAdamant = true;
				foreach (PlayerController playerController in playersForCheck)
				{
					foreach (ManaColor c in colorsForCheck)
					{
						if (filterData.ManaColorFilter.Operator != BooleanOperator.Non)
							hasAdamant &= playerController.ManaController.HasAdamant(c);
						else
							hasAdamant &= !playerController.ManaController.HasAdamant(c);
						if (!hasAdamant)
							break;
					}
					if (!hasAdamant)
						break;
                }
			}
			return hasAdamant;
		}

		public override string GetDescription(CardData cardData, ConditionData conditionData)
		{
			FilterData filter = conditionData.Filter;

			// The description is empty when Count is null, even though Check never reads Count.
			if(filter.Count == null)
			{
				return string.Empty;
			}

			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			switch(filter.ControlType)
			{
			case ControlType.Control:
				builder.Append("you have");
				break;
			case ControlType.DontControl:
				builder.Append("your opponent has");
				break;
			}

			// The filter's colors are joined with " or" whatever the operator is. Colors added
			// through ExtraBoolValue are not listed.
			builder.Append(string.Format(" Adamant {0}", RenrenorArrayUtility.Join(" or", filter.ManaColorFilter.ManaColors.ToArray())));

			return string.Format("{0}", builder.ToString());
		}

		/// <summary>
		/// Appends " no" for an Equal-0 count, then the subject text from DescriptionGenerator,
		/// then comparison wording for DifferenceGreaterEqual.
		/// </summary>
		void AppendFilterText(System.Text.StringBuilder builder, FilterData filter)
		{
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
				}
			}
		}
	}
}
