/*
 * Tests the match bonus stored per gem type in each relevant player's planeswalker against the
 * filter's count comparison. The wished mana colors from the filter are turned into gem types, and
 * the filter's boolean operator decides the rule. Or passes on the first player and gem type whose
 * bonus satisfies the count, while And needs every pair to satisfy it. A missing filter or count
 * lets the condition pass; an empty gem type list makes it fail.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Abilities;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.MatchBonus)]
    public class MatchBonusCondition : ConditionBase
    {
        public MatchBonusCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData filterData = pConditionData.Filter;
            // With no count to compare, the condition places no limit and passes.
            if (filterData == null || filterData.Count == null)
            {
                return true;
            }
            List<PlayerController> players = GetPlayersInAbility(pAbilityEventData, pConditionData);
            List<ManaColor> wishedColors = filterData.ManaColorFilter.ManaColors;
            List<GemType> wishedGemTypes = Gem.ManaColorToGemTypesList(wishedColors);
            // With no wished gem types neither operator has anything to test, so the check fails
            // early.
            if (wishedGemTypes.Count <= 0)
            {
                return false;
            }
            switch (filterData.ManaColorFilter.Operator)
            {
                case BooleanOperator.Or:
                    // Example: with Or, a count of at least 3 and bonuses of 1 and 4 for two
                    // colors, the second color returns true.
                    foreach (PlayerController playerController in players)
                    {
                        Planeswalker planeswalker = playerController.Player.Planeswalker;
                        foreach (GemType wishedGemType in wishedGemTypes)
                        {
                            int matchBonusAccumulated = planeswalker.MatchBonusPool.GetMatchBonus(wishedGemType);
                            if (filterData.Count.Check(matchBonusAccumulated))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case BooleanOperator.And:
                    // With And, an empty player list passes, because the loops find nothing that
                    // fails.
                    foreach (PlayerController playerController2 in players)
                    {
                        Planeswalker planeswalker2 = playerController2.Player.Planeswalker;
                        foreach (GemType wishedGemType2 in wishedGemTypes)
                        {
                            int matchBonusAccumulated2 = planeswalker2.MatchBonusPool.GetMatchBonus(wishedGemType2);
                            if (!filterData.Count.Check(matchBonusAccumulated2))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
            }
            // Operators other than Or and And, and an Or that found no match, end here as false.
            return false;
        }

        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }
}
