/*
 * Decides whether a group of cards shows enough distinct mana colors, and builds the matching rule
 * text. Check collects cards from the filter's location and filters them. It can append a second,
 * additive filtered set, then counts distinct non-colorless colors against the filter's count
 * rule. When an extra filter exists, Check also trims the list to the required count, filters it
 * again and tests that color count too. GetDescription assembles the text from the control type,
 * the filter subject and the location, then adds a clause starting with OR for the extra filter.
 */
using MTGPQ.Abilities;
using MTGPQ.Data;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Text;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
	[ConditionResolver(ConditionType.DifferentCardColorCount)]
	public class DifferentCardColorCount : ConditionBase
    {
        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
			var filterData = conditionData.Filter;
			var filterDataExtra = conditionData.FilterDataExtra;
			var additiveFilterData = conditionData.AdditiveFilterData;
            // With no filter or no count there is nothing to compare, so the condition passes.
            if (filterData == null || filterData.Count == null)
            {
                return true;
            }
            var cardList = AbilityUtils.GetCardsFromLocation(pAbilityEventData, filterData, GameController);
            ApplyFilter(cardList, pAbilityEventData, filterData);

            List<Card> additiveCardList = new List<Card>();

            // Additive cards join the same list, so their colors feed one shared color set. A card
            // found by both filters appears twice, which leaves the distinct count unchanged.
            if (additiveFilterData != null)
            {
                additiveCardList = AbilityUtils.GetCardsFromLocation(pAbilityEventData, additiveFilterData, GameController);
                ApplyFilter(additiveCardList, pAbilityEventData, additiveFilterData);
                cardList.AddRange(additiveCardList);
            }

            // The set counts each color once: two red cards and one blue card give a count of 2.
            // Colorless is skipped, so it never counts as a color.
            HashSet<ManaColor> colorSet = new HashSet<ManaColor>();
            for (int i = 0; i < cardList.Count; i++)
            {
                foreach (var mana in cardList[i].Mana.Colors)
                {
                    if (mana != ManaColor.Colorless)
                    {
                        colorSet.Add(mana);
                    }
                }
            }

            bool toReturn = filterData.Count.Check(colorSet.Count, pAbilityEventData);

			if (toReturn && filterDataExtra != null)
			{
				// The list is cut to its first N cards, where N is the count value. With 5 cards
				// and a value of 3, countMin is 3 and cards 3 and 4 are removed. With 2 cards and
				// a value of 3, countMin is 2 and nothing is removed.
				int countMin = Mathf.Min(cardList.Count, filterData.Count.GetValue(pAbilityEventData));
				if (cardList.Count > countMin)
				{
					cardList.RemoveRange(countMin, cardList.Count - countMin);
				}
				ApplyFilter(cardList, pAbilityEventData, filterDataExtra);

				// The set is reused, so it is cleared before the colors of the trimmed,
				// extra-filtered list are counted. The result is combined with AND, so both tests
				// must pass.
				colorSet.Clear();
				for (int i = 0; i < cardList.Count; i++)
				{
					foreach (var mana in cardList[i].Mana.Colors)
					{
						if (mana != ManaColor.Colorless)
						{
							colorSet.Add(mana);
						}
					}
				}
				toReturn &= filterDataExtra.Count.Check(colorSet.Count, null);
			}
			
			return toReturn;
        }

		public override string GetDescription(CardData cardData, ConditionData conditionData)
		{
			var filterData = conditionData.Filter;
			var filterDataExtra = conditionData.FilterDataExtra;
			
			var filterDataExtraFull = conditionData.FilterDataExtra;
			if (filterData.Count == null)
			{
				return string.Empty;
			}
			var strBuilder = new StringBuilder();
			// The opening words depend on who controls the cards. With no specific control type, a
			// count value above zero picks the plural wording.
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
			
			strBuilder.Append(" different colors ");
			AppendFilterText(strBuilder, filterData);

            if (filterDataExtra != null)
            {
                strBuilder.Append(", and these are");
                AppendFilterText(strBuilder, filterData);
            }

            // Locations other than these four add no location text.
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

            // The extra filter gets its own clause with its own control wording, subject and
            // location.
            if (filterDataExtraFull != null)
            {
                strBuilder.Append("OR ");
                switch (filterDataExtraFull.ControlType)
                {
                    case ControlType.Control:
                        strBuilder.Append("you have");
                        break;
                    case ControlType.DontControl:
                        strBuilder.Append("your opponent has");
                        break;
                    default:
                        if (filterDataExtraFull.Count != null && filterDataExtraFull.Count.Value > 0)
                        {
                            strBuilder.Append("there are");
                        }
                        else
                        {
                            strBuilder.Append("there is");
                        }
                        break;
                }
                AppendFilterText(strBuilder, filterDataExtraFull);
                switch (filterDataExtraFull.LocationType)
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
            }

            return string.Format("{0}", strBuilder.ToString());
		}

        /// <summary>
        /// Builds the subject part of the text. An Equal comparison against zero adds "no" before
        /// the subject. A difference comparison adds an opponent-relative ending for the two
        /// control types.
        /// </summary>
        private void AppendFilterText(StringBuilder builder, FilterData filter)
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
                    default:
                        break;
                }
            }
        }
    }
}
