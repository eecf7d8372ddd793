/*
 * Combines an objective's fixed definition (text, image, reward references and a list of
 * conditions) with optional per-player progress held in a separate info object. Id, Completed,
 * IsUnlocked and Complete all go through that info object and fall back to an empty or false
 * result when none is attached. SetProgression can swap the info object at any time. The
 * classification and tier methods scan the whole condition list rather than only the first entry.
 * The static description builder fills placeholders in a localized string from each condition in
 * list order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lorrorio.Localization;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Model
{
    public class EncounterObjective
    {
        /// <summary>
        /// Returns the empty string when no progress info is attached, so callers cannot tell a
        /// missing info object from a blank id.
        /// </summary>
        public string Id
        {
            get
            {
                if (m_pInfo != null)
                {
                    return m_pInfo.Id;
                }
                return String.Empty;
            }
        }

        public Encounter Encounter { get; set; }

        /// <summary>
        /// Reports false when no progress info is attached, even if the objective was finished
        /// elsewhere.
        /// </summary>
        public bool Completed
        {
            get
            {
                if (m_pInfo != null)
                {
                    return m_pInfo.Completed;
                }

                return false;
            }
        }

        public bool Repeated { get; set; }

        public List<ObjectiveCondition> Conditions { get; private set; }
        public ObjectiveType ObjectiveType { get; private set; }

        public string Image { get; private set; }
        public string RewardRef { get; private set; }
        public string RepeatableRewardRef { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// Accepted input is non-null data that has at least one condition or comes with an info
        /// object. For example, data with an empty condition list and a null info throws, but the
        /// same data with an info is accepted. In that case ObjectiveType keeps its default value
        /// and Conditions may be null or empty.
        /// </summary>
        public EncounterObjective(ObjectiveData pData, ObjectiveInfo pInfo)
        {
            if (pData != null &&
                ((pData.Conditions != null &&
                  pData.Conditions.Count > 0) ||
                 pInfo != null))
            {
                m_pInfo = pInfo;

                Description = pData.Description;
                Title = pData.Title;
                Image = pData.Image;
                RewardRef = pData.RewardRef;
                RepeatableRewardRef = pData.RepeatableRewardRef;

                // The list reference is shared with pData, so changes to either list show up in
                // both.
                Conditions = pData.Conditions;
                if (pData.Conditions != null &&
                    pData.Conditions.Count > 0)
                {
                    // Only the first condition sets ObjectiveType, even when later conditions have
                    // other types.
                    ObjectiveType = pData.Conditions[0].ObjectiveType;
                }
            }
            else
            {
                throw new ArgumentException("No Data on Encounter Objective");
            }
        }

        /// <summary>
        /// Replaces the progress info outright. Passing null makes Id empty, Completed and
        /// IsUnlocked false, and Complete a no-op.
        /// </summary>
        public void SetProgression(ObjectiveInfo pObjectiveInfo)
        {
            m_pInfo = pObjectiveInfo;
        }

        public static EncounterObjective Create(ObjectiveData pData, ObjectiveInfo pInfo)
        {
            return new EncounterObjective(pData, pInfo);
        }

        /// <summary>
        /// True if any condition is an event-score condition. The four Is checks are independent,
        /// so one objective can answer true to more than one of them.
        /// </summary>
        public bool IsProgression()
        {
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType == ObjectiveType.EventScore)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsCompetition()
        {
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType == ObjectiveType.LeaderboardRank)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsGuildProgression()
        {
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType == ObjectiveType.GuildEventScore)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsGuildCompetition()
        {
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType == ObjectiveType.GuildEventLeaderboardRank)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks the key up once, then applies each non-null condition's values in order.
        /// String.Replace swaps every occurrence, so the first condition that has a value fills all
        /// of the {0} slots. For example, "Deal {0} damage" with condition values 5 then 7 becomes
        /// "Deal 5 damage", and the 7 is never used.
        /// </summary>
        public static string GetObjectiveDescLocalized(string sDescriptionKey, List<ObjectiveCondition> lConditions)
        {
            string sLocalizedDesc = Localization.GetString(sDescriptionKey);
            if (lConditions != null)
            {
                for (int i = 0; i < lConditions.Count; i++)
                {
                    ObjectiveCondition pCondition = lConditions[i];
                    if (pCondition != null)
                    {
                        string sSearch = "{0}";
                        // {0} and {Count} both take the same condition value.
                        if (sLocalizedDesc.Contains(sSearch) && pCondition.Value != null)
                        {
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, pCondition.Value.Value.ToString());
                        }

                        if (sLocalizedDesc.Contains("{Count}") && pCondition.Value != null)
                        {
                            sSearch = "{Count}";
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, pCondition.Value.Value.ToString());
                        }

                        if (pCondition.BasePower != null)
                        {
                            sSearch = "{BasePower}";
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, pCondition.BasePower.Value.ToString());
                        }

                        if (pCondition.BaseToughness != null)
                        {
                            sSearch = "{BaseToughness}";
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, pCondition.BaseToughness.Value.ToString());
                        }

                        if (pCondition.BaseShield != null)
                        {
                            sSearch = "{BaseShield}";
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, pCondition.BaseShield.Value.ToString());
                        }

                        if (pCondition.ConvertedCost != null)
                        {
                            sSearch = "{ConvertedCost}";
                            sLocalizedDesc =
                                sLocalizedDesc.Replace(sSearch, pCondition.ConvertedCost.Value.ToString());
                        }

                        if (pCondition.EvergreenTypes != null && pCondition.EvergreenTypes.Count > 0)
                        {
                            sSearch = "{Evergreen}";
                            // Only the first evergreen type of the condition is shown.
                            string sKey = DescriptionGenerator.GetEvergreenDisplay(pCondition.EvergreenTypes[0]);
                            sLocalizedDesc = sLocalizedDesc.Replace(sSearch, sKey);
                        }

                        sSearch = "{ObjectiveType}";
                        // Any objective type whose enum name contains "Cast" is shown with the
                        // cast title and cast hint link. Every other type is shown as summon.
                        var bIsCast = pCondition.ObjectiveType.ToString().Contains("Cast");
                        var sObjective = bIsCast ? "Cast_title" : "Summon_title";
                        // Only the first mana color is used, localized through a "Card_Color_" key
                        // built from the enum name.
                        if (pCondition.ManaColors != null && pCondition.ManaColors.ManaColors != null &&
                            pCondition.ManaColors.ManaColors.Count > 0)
                        {
                            var color = pCondition.ManaColors.ManaColors[0];
                            var sColor = Localization.GetString(string.Format("Card_Color_{0}", color.ToString()));
                            sLocalizedDesc = sLocalizedDesc.Replace("{Color}", sColor);
                        }

                        var sHighlight = "<b><u>";

                        if (bIsCast)
                        {
                            sHighlight += "<link=" + "AbilityHint_Cast" + ">";
                        }
                        else
                        {
                            sHighlight += "<link=" + "AbilityHint_Summon" + ">";
                        }

                        // The title is wrapped in bold, underline and a link tag whose id names
                        // the hint to show. After the first condition replaces the placeholder,
                        // later conditions find nothing left to replace.
                        sLocalizedDesc = sLocalizedDesc.Replace(sSearch,
                            sHighlight + Localization.GetString(sObjective) + "</link></u></b>");

                        // If anything in the type or subtype replacement fails, the exception is
                        // logged and the string is returned as it stood at that point, so some
                        // placeholders may remain.
                        try
                        {
                            if (pCondition.Types != null)
                            {
                                string sTypeSearch = string.Empty;
                                string sType = string.Empty;
                                Regex replaceText = null;
                                for (int j = 0; j < pCondition.Types.Count; j++)
                                {
                                    switch (pCondition.Types[j])

                                    {
                                        case CardType.Creature:
                                            sType = Localization.GetString("General_Creature_Type_Attacker");
                                            break;

                                        case CardType.Support:
                                            sType = Localization.GetString("Settings_Autocast_Supports");
                                            break;

                                        case CardType.Spell:
                                            sType = Localization.GetString("Settings_Autocast_Spells");
                                            break;

                                        // Card types other than creature, support and spell erase
                                        // their placeholder instead of leaving it in place.
                                        default:
                                            sType = string.Empty;
                                            break;
                                    }

                                    // Placeholders are numbered by position in the list, starting
                                    // at 1. The count argument of 1 replaces only the first
                                    // occurrence, so a repeated {CardType1} keeps its later
                                    // copies.
                                    sTypeSearch = "{CardType" + (j + 1) + "}";
                                    replaceText = new Regex(sTypeSearch);
                                    sLocalizedDesc = replaceText.Replace(sLocalizedDesc, sType, 1);
                                }
                            }

                            if (pCondition.SubTypes != null)
                            {
                                string sSubTypeSearch = string.Empty;
                                string sSubType = string.Empty;
                                Regex replaceText = null;
                                for (int k = 0; k < pCondition.SubTypes.Count; k++)
                                {
                                    // Each subtype is localized through a "Subtypes_" key built
                                    // from the enum name, with placeholders numbered by position
                                    // as for card types.
                                    sSubType = Localization.GetString("Subtypes_" + pCondition.SubTypes[k].ToString());
                                    sSubTypeSearch = "{CardSubtype" + (k + 1) + "}";
                                    replaceText = new Regex(sSubTypeSearch);
                                    sLocalizedDesc = replaceText.Replace(sLocalizedDesc, sSubType, 1);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                    }
                }
            }
            return sLocalizedDesc;
        }

        /// <summary>
        /// Sets the flag on the shared info object only, and does nothing when no info is attached.
        /// </summary>
        public void Complete()
        {
            if (m_pInfo != null)
            {
                m_pInfo.Completed = true;
            }
        }

        /// <summary>
        /// Matches when any Tier condition's value equals the tier's index in the current tier
        /// list. The comparison type is ignored here. A tier missing from the list has index -1.
        /// </summary>
        public bool IsInExactTier(TierData tier)
        {
            TiersData pTiersData =
                ApplicationContextProxy.StaticDatabaseLocator.Get<ITiersDatabase>().GetCurrentTiers().GetComponent<TiersData>();
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType == ObjectiveType.Tier && Conditions[i].Value.Value == pTiersData.Tiers.IndexOf(tier))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the objective has no Tier condition at all, or when any Tier condition
        /// matches the tier index under its comparison. It returns false only when Tier conditions
        /// exist and none of them match.
        /// </summary>
        public bool IsInTier(TierData tier)
        {
            bool bValid = false;
            TiersData pTiersData =
                ApplicationContextProxy.StaticDatabaseLocator.Get<ITiersDatabase>().GetCurrentTiers().GetComponent<TiersData>();
            if (Conditions != null)
            {
                for (int i = 0; i < Conditions.Count; i++)
                {
                    if (Conditions[i].ObjectiveType != ObjectiveType.Tier) { continue; }

                    bValid = true;

                    // The index is the tier's position in the current tier list, or -1 if the tier
                    // is not in that list.
                    int nTier = pTiersData.Tiers.IndexOf(tier);
                    switch (Conditions[i].Value.ComparisonType)
                    {
                        // None and DifferenceGreaterEqual never match, but they still count as a
                        // tier restriction because bValid is already set.
                        case ComparisonType.None:
                            break;
                        case ComparisonType.GreaterEqual:
                            // For example, GreaterEqual 2 accepts tier index 3 but rejects 1.
                            if (nTier >= Conditions[i].Value.Value)
                            {
                                return true;
                            }
                            break;
                        case ComparisonType.LessEqual:
                            if (nTier <= Conditions[i].Value.Value)
                            {
                                return true;
                            }
                            break;
                        case ComparisonType.Greater:
                            if (nTier > Conditions[i].Value.Value)
                            {
                                return true;
                            }
                            break;
                        case ComparisonType.Less:
                            if (nTier < Conditions[i].Value.Value)
                            {
                                return true;
                            }
                            break;
                        case ComparisonType.Equal:
                            if (nTier == Conditions[i].Value.Value)
                            {
                                return true;
                            }
                            break;
                        case ComparisonType.DifferenceGreaterEqual:
                            break;
                        case ComparisonType.Range:
                            // The range excludes its lower bound and includes its upper bound.
                            // With Value 1 and Max 3, indices 2 and 3 pass and index 1 fails.
                            if (nTier > Conditions[i].Value.Value && nTier <= Conditions[i].Value.Max)
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // The result is true only when no Tier condition was seen, since any match would
            // already have returned.
            return !bValid;
        }

        /// <summary>
        /// Reports false when no progress info is attached.
        /// </summary>
        public bool IsUnlocked()
        {
            if (m_pInfo != null)
            {
                return m_pInfo.Unlocked;
            }

            return false;
        }

        /// <summary>
        /// The only mutable state here. It is set by the constructor and SetProgression and read by
        /// Id, Completed, IsUnlocked and Complete.
        /// </summary>
        ObjectiveInfo m_pInfo;
    }
}
