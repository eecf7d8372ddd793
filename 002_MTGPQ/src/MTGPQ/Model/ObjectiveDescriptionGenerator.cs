/*
 * Builds one English sentence describing a list of objective conditions. Each condition of a
 * handled type adds a phrase chosen by its comparison type; the phrases are joined like a spoken
 * list ending in "." and the first character is upper-cased. The helpers return an empty string
 * when the comparison value is null or its comparison type has no template. The period argument is
 * not read in the shown code.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Model
{
    public static class ObjectiveDescriptionGenerator
    {
        /// <summary>
        /// Example: EventScore GreaterEqual 100 and Tier Equal 2 give "score 100 or more points" +
        /// " and " + "while on Gold" + ".", i.e. "Score 100 or more points and while on Gold.".
        /// </summary>
        public static string Generate(ObjectivePeriod eObjectivePeriod, List<ObjectiveCondition> lObjectiveConditions)
        {
            var result = string.Empty;

            // Condition restrictions
            for (var i = 0; i < lObjectiveConditions.Count; i++)
            {
                var p_condition = lObjectiveConditions[i];
                // A condition of an unhandled type adds no phrase but still gets a separator, so
                // the sentence can contain an empty list item.
                if (p_condition.ObjectiveType == ObjectiveType.LeaderboardRank)
                {
                    result += GetLeaderboardRankDescription(p_condition.Value);
                }
                else if (p_condition.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank)
                {
                    result += GetCoalitionRankDescription(p_condition.Value);
                }
                else if (p_condition.ObjectiveType == ObjectiveType.EventScore)
                {
                    result += GetEventScoreDescription(p_condition.Value);
                }
                else if (p_condition.ObjectiveType == ObjectiveType.Tier)
                {
                    result += GetTierDescription(p_condition.Value);
                }
                else if (p_condition.ObjectiveType == ObjectiveType.EventResult)
                {
                    result += GetEventResultDescription(p_condition.EventTeamResult);
                }

                // The last item gets ".", the second-to-last " and ", and all others ", ". Three
                // items a, b and c give "a, b and c.".
                if (i >= lObjectiveConditions.Count - 1)
                {
                    result += ".";
                }
                else if (i >= lObjectiveConditions.Count - 2)
                {
                    result += " and ";
                }
                else
                {
                    result += ", ";
                }
            }

            // An empty list returns an empty string; any non-empty list yields at least ".".
            if (!string.IsNullOrEmpty(result))
            {
                // Only the first character is upper-cased; if the first phrase was empty, that
                // character is a separator and ToUpper leaves it unchanged.
                result = char.ToUpper(result[0]) + result.Substring(1);
            }

            return result;
        }

        /// <summary>
        /// Declared as object, but it returns only strings, and the += in Generate appends it as
        /// text.
        /// </summary>
        static object GetLeaderboardRankDescription(ComparisonValue pComparisonValue)
        {
            var result = string.Empty;

            if (pComparisonValue != null)
            {
                var value = pComparisonValue.Value;
                var max = pComparisonValue.Max;

                switch (pComparisonValue.ComparisonType)
                {
                    // The rank number is followed by "°", e.g. 3 gives "get a 3° or higher
                    // leaderboard rank".
                    case ComparisonType.GreaterEqual: { result = string.Format("get a {0}° or higher leaderboard rank", value); break; }
                    case ComparisonType.LessEqual: { result = string.Format("get a {0}° or lesser leaderboard rank", value); break; }
                    case ComparisonType.Less: { result = string.Format("get a leaderboard rank lesser than {0}°", value); break; }
                    case ComparisonType.Greater: { result = string.Format("get a leaderboard rank higher than {0}°", value); break; }
                    case ComparisonType.Equal: { result = string.Format("get a {0}° leaderboard rank", value); break; }
                    // Range puts Value first and Max second, e.g. 1 and 10 give "get a leaderboard
                    // rank between 1° and 10°".
                    case ComparisonType.Range: { result = string.Format("get a leaderboard rank between {0}° and {1}°", value, max); break; }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same templates as the leaderboard description, with "coalition rank" instead.
        /// </summary>
        static string GetCoalitionRankDescription(ComparisonValue pComparisonValue)
        {
            var result = string.Empty;

            if (pComparisonValue != null)
            {
                var value = pComparisonValue.Value;
                var max = pComparisonValue.Max;

                switch (pComparisonValue.ComparisonType)
                {
                    case ComparisonType.GreaterEqual: { result = string.Format("get a {0}° or higher coalition rank", value); break; }
                    case ComparisonType.LessEqual: { result = string.Format("get a {0}° or lesser coalition rank", value); break; }
                    case ComparisonType.Less: { result = string.Format("get a coalition rank lesser than {0}°", value); break; }
                    case ComparisonType.Greater: { result = string.Format("get a coalition rank higher than {0}°", value); break; }
                    case ComparisonType.Equal: { result = string.Format("get a {0}° coalition rank", value); break; }
                    case ComparisonType.Range: { result = string.Format("get a coalition rank between {0}° and {1}°", value, max); break; }
                }
            }

            return result;
        }

        static string GetEventScoreDescription(ComparisonValue pComparisonValue)
        {
            var result = string.Empty;

            if (pComparisonValue != null)
            {
                var value = pComparisonValue.Value;
                var max = pComparisonValue.Max;

                switch (pComparisonValue.ComparisonType)
                {
                    // Example: Value 500 gives "score 500 or more points"; unlike ranks, no "°" is
                    // added.
                    case ComparisonType.GreaterEqual: { result = string.Format("score {0} or more points", value); break; }
                    case ComparisonType.LessEqual: { result = string.Format("score {0} or less points", value); break; }
                    case ComparisonType.Less: { result = string.Format("score less than {0} points", value); break; }
                    case ComparisonType.Greater: { result = string.Format("score more than {0} points", value); break; }
                    case ComparisonType.Equal: { result = string.Format("score {0} points", value); break; }
                    // Example: Value 100 and Max 200 give "score between 100 and 200 points".
                    case ComparisonType.Range: { result = string.Format("score between {0} and {1} points", value, max); break; }
                }
            }

            return result;
        }

        static string GetTierDescription(ComparisonValue pComparisonValue)
        {
            string result = string.Empty;

            if (pComparisonValue != null)
            {
                string sTier = string.Empty;
                // Maps 1, 2 and 3 to Silver, Gold and Platinum; any other value, including 0 or a
                // negative, becomes Bronze. GetTierName uses the same mapping for the Range upper
                // bound.
                switch (pComparisonValue.Value)
                {
                    case 1:
                        sTier = "Silver";
                        break;

                    case 2:
                        sTier = "Gold";
                        break;

                    case 3:
                        sTier = "Platinum";
                        break;

                    default:
                        sTier = "Bronze";
                        break;
                }


                switch (pComparisonValue.ComparisonType)
                {
                    case ComparisonType.GreaterEqual: { result = string.Format("while on {0} or higher Tier", sTier); break; }
                    case ComparisonType.LessEqual: { result = string.Format("while on {0} or lesser Tier", sTier); break; }
                    case ComparisonType.Less: { result = string.Format("while on a lesser Tier than {0}", sTier); break; }
                    case ComparisonType.Greater: { result = string.Format("while on a higher Tier than {0}", sTier); break; }
                    // Equal omits the word "Tier", e.g. Value 2 gives "while on Gold".
                    case ComparisonType.Equal: { result = string.Format("while on {0}", sTier); break; }
                    // Example: Value 1 and Max 3 give "while between Tiers Silver and Platinum".
                    case ComparisonType.Range: { result = string.Format("while between Tiers {0} and {1}", sTier, GetTierName(pComparisonValue.Max)); break; }
                }
            }

            return result;
        }

        static string GetTierName(int iTier)
        {
            switch (iTier)
            {
                case 1: return "Silver";
                case 2: return "Gold";
                case 3: return "Platinum";
                default: return "Bronze";
            }
        }

        /// <summary>
        /// Unlike the other helpers there is no null check, so a null result object throws. The
        /// team is appended through its string form, and an unhandled result type yields an empty
        /// string.
        /// </summary>
        static string GetEventResultDescription(EventTeamResultData pEventResultData)
        {
            string result = string.Empty;

            switch (pEventResultData.EventResultType)
            {
                case EventResultType.Victory:
                    {
                        result = "Event ends with player's team being victorious and player's team is " + pEventResultData.Team;
                        break;
                    }
                case EventResultType.Draw:
                    {
                        result = "Event ends on Draw and player's team is " + pEventResultData.Team;
                        break;
                    }
                case EventResultType.Defeat:
                    {
                        result = "Event ends with player's team being defeated and player's team is " + pEventResultData.Team;
                        break;
                    }
            }

            return result;
        }
    }
}
