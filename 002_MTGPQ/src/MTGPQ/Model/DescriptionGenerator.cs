/*
 * Builds the display text for cards: localized titles, type headers and descriptions, and English
 * rule text generated from ability, action, condition and filter data. Localized strings come from
 * Lorrorio.Localization keys that are either stored on the card as preprocessed overrides or
 * derived from the card title. ParseLocalizationVariables then splices the card's variables into
 * them with string.Format. Descriptions carrying saga, Vanguard or Enchanted markup are split into
 * TextData sections, so a popup can show one chapter or ability. Rule text flows from
 * GetAbilityDescription into GetActionDescription, which joins a subject phrase from GetSubject
 * with a verb phrase and count text, while GetCollectionString does the list joining; the static
 * class itself holds no fields.
 */
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Conditions;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Service;
using Solmevio.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.Localization;

namespace MTGPQ.Model
{
    /// <summary>
    /// This is a helper class with some useful functions to find the description of cards.
    /// </summary>
    public static class DescriptionGenerator
    {

        /*******************************
            Static / Helper
        *******************************/
        #region Methods

        /// <summary>
		/// Gets the localized card title for a card.
		/// </summary>
		/// <returns>The card title localized.</returns>
		/// <param name="card">Card.</param>
		public static string GetCardTitleHint(Card card)
        {
            // A null card yields a one-character string holding a space rather than an empty one,
            // and no service lookup happens.
            if (card == null)
            {
                return " ";
            }

            string sLocalized;
            // The localization service is fetched from the service locator on every call; its
            // IsAsian answer only changes the markup around the title, not the title text.
            InitializeLocalizationService localizationService = ApplicationContextProxy.ServiceLocator.Get<InitializeLocalizationService>();
            if (localizationService.IsAsian())
            {
                // Asian-language output wraps the title in a link and an underline but leaves out
                // bold. The link id is the card's StaticID, so whatever handles the link receives
                // that id, not the title.
                sLocalized = string.Format("<link=\"{0}\"><u>{1}</u></link>", card.StaticID, GetTitleLocalized(card.Data));
            }
            else
            {
                // Other languages get the same link and underline tags plus bold.
                sLocalized = string.Format("<link=\"{0}\"><u><b>{1}</b></u></link>", card.StaticID, GetTitleLocalized(card.Data));

            }
            return sLocalized;
        }

        public static string GenerateLocKeyDesc(string title)
        {
            // Description keys are the normalized title plus "_desc", e.g. "Old Man's Fire, Lit"
            // becomes "Old_Mans_Fire_Lit_desc".
            return string.Concat(GenerateLocKey(title), "_desc");
        }

        public static string GenerateLocKeyTitle(string title)
        {
            // Title keys use the same normalized stem with "_title", so a card's title key and
            // description key differ only in this suffix.
            return string.Concat(GenerateLocKey(title), "_title");
        }
        public static string GenerateLocKey(string title)
        {
            // Spaces are replaced before apostrophes and commas are dropped, so ", " collapses to
            // a single underscore: "Old Man's Fire, Lit" gives "Old_Man's_Fire,_Lit" and then
            // "Old_Mans_Fire_Lit". Other punctuation and letter case are kept, and a null title
            // throws on Replace.
            string str = title.Replace(" ", "_");
            str = str.Replace("'", string.Empty);
            str = str.Replace(",", string.Empty);
            return str;
        }

        public static string GetAbilityTitleLocalized(PlaneswalkerAbilityData pAbilityData)
        {
            // The title key is resolved as is, with no variable substitution, unlike the ability
            // description below.
            return Lorrorio.Localization.Localization.GetString(pAbilityData.TitleKey);
        }

        public static string GetAbilityDescLocalized(PlaneswalkerAbilityData pAbilityData)
        {
            // DescriptionKey is a key, not text: ParseLocalizationVariables resolves it and
            // formats the result with the ability's variables, using its heuristic mode because no
            // bUseLocalized flag is passed.
            string description = pAbilityData.DescriptionKey;
            return ParseLocalizationVariables(description, pAbilityData.LocalizationVariables);
        }


        /// <summary>
        /// Extension method on CardData. A preprocessed OriginalTitle key takes precedence over the
        /// key derived from card.Title; either key is then resolved and formatted with the card's
        /// LocalizationVariables.
        /// </summary>
        public static string GetTitleLocalized(this CardData card)
        {
            //Check the PreProcessedData first incase this card has a card specific title
            string title = card.GetPreProcessedDataString("OriginalTitle", null);
            // A null return from GetPreProcessedDataString counts as "no override"; an override
            // that is present is used as a key, not as literal text.
            if (title == null)
            {
                title = GenerateLocKeyTitle(card.Title);
            }

            string result = ParseLocalizationVariables(title, card.LocalizationVariables);
            return result;
        }

        public static string GetTitleLocalized(string cardID)
        {
            // Looks the card data up through the CardFactory singleton, so this overload needs
            // that instance to exist, and passes the factory's result straight to the CardData
            // overload.
            return GetTitleLocalized(SingletonBehaviour<CardFactory>.Instance.GetCardData(cardID));
        }

        public static string GetTitleLocalized(Card card)
        {
            return GetTitleLocalized(card.Data);
        }

        /// <summary>
        /// Builds a header such as "&lt;Creature label&gt; - &lt;label A&gt; &lt;label B&gt; " from
        /// card data. Only the first matching type group counts, checked in the order creature,
        /// spell-like, support-like, so a card that is both Creature and Artifact gets the creature
        /// label. Each subtype label comes from the key "Subtypes_" plus its enum name and is
        /// followed by a space, so a non-empty subtype list leaves a trailing space. With no
        /// matching type but some subtypes, the result begins with " - ".
        /// </summary>
        public static string GetFullscreenTitleLocalized(CardData cardData)
        {
            string resultString = string.Empty;

            if (cardData.Types.Contains(CardType.Creature))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Creature");
            }
            else if (cardData.Types.Contains(CardType.Spell) || cardData.Types.Contains(CardType.Sorcery) || cardData.Types.Contains(CardType.Instant))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Spell");
            }
            else if (cardData.Types.Contains(CardType.Support) || cardData.Types.Contains(CardType.Enchantment) || cardData.Types.Contains(CardType.Artifact))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Support");
            }

            // The separator is added once, before the loop, and only when at least one subtype
            // label follows.
            if (cardData.SubTypes.Count > 0)
            {
                resultString += " - ";
            }

            foreach (CardSubType t in cardData.SubTypes)
            {
                resultString = $"{resultString}{Lorrorio.Localization.Localization.GetString("Subtypes_" + t.ToString())} ";
            }

            return resultString;
        }

        /// <summary>
        /// Same header as the CardData overload with two differences: PlaneswalkerState cards get
        /// the special label as a fourth, lowest-priority group, and subtypes are read from the
        /// Card's own SubTypes list rather than from its data.
        /// </summary>
        public static string GetFullscreenTitleLocalized(Card card)
        {
            CardData cardData = card.Data;
            string resultString = string.Empty;

            if (cardData.Types.Contains(CardType.Creature))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Creature");
            }
            else if (cardData.Types.Contains(CardType.Spell) || cardData.Types.Contains(CardType.Sorcery) || cardData.Types.Contains(CardType.Instant))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Spell");
            }
            else if (cardData.Types.Contains(CardType.Support) || cardData.Types.Contains(CardType.Enchantment) || cardData.Types.Contains(CardType.Artifact))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Support");
            }
            else if (cardData.Types.Contains(CardType.PlaneswalkerState))
            {
                resultString = Lorrorio.Localization.Localization.GetString("CardFullScreen_Title_Special");
            }

            List<CardSubType> subTypeList = card.SubTypes;
            // The separator and the label loop run only when the card has at least one subtype;
            // the trailing space after each label is the same as in the other overload.
            if (subTypeList.Count > 0)
            {
                resultString += " - ";

                foreach (CardSubType t in subTypeList)
                {
                    resultString = $"{resultString}{Lorrorio.Localization.Localization.GetString("Subtypes_" + t.ToString())} ";
                }
            }

            return resultString;
        }

        public static string GetDescriptionLocalized(Card card)
        {
            return GetDescriptionLocalized(card.Data);
        }

        /// <summary>
        /// Warning: this function gets all direct string variables and returns them raw not substituting 
        /// localization variables nor substituting them by localized strings.
        /// If you are trying to obtain the description to be displayed to the user use <see cref="GetDescriptionLocalized"/>
        /// </summary>
        public static string GetDescriptionNonLocalized(CardData data)
        {
            // Resolves the key derived from the title only: an OriginalDesc override is ignored
            // and no variables are substituted, so format placeholders and saga, Vanguard or
            // Enchanted markup stay in the returned text.
            return Lorrorio.Localization.Localization.GetString(GenerateLocKeyDesc(data.Title));
        }

        public static string GetLocKeyDesc(CardData data)
        {
            // Returns the derived description key itself, unresolved; it also ignores any
            // OriginalDesc override.
            return GenerateLocKeyDesc(data.Title);
        }

        public static string GetDescriptionLocalized(CardData card)
        {
            //Check the PreProcessedData first incase this card has a card specific description
            string description = card.GetPreProcessedDataString("OriginalDesc", null);
            // A null return means no OriginalDesc override was stored; the key derived from
            // card.Title is used then, e.g. "Old_Mans_Fire_Lit_desc", and whichever key was chosen
            // is resolved and formatted with the card's LocalizationVariables.
            if (description == null)
            {
                description = GenerateLocKeyDesc(card.Title);
            }

            string result = ParseLocalizationVariables(description, card.LocalizationVariables);
            return result;
        }

        public static TextData[] GetDescriptionLocalizedAdvanced(CardData data)
        {
            // Splitting runs on the already localized and formatted text, so markup must be
            // present in that final text to be found.
            string descriptionString = GetDescriptionLocalized(data);

            return GetDescriptionLocalizedAdvanced(descriptionString);
        }

        /// <summary>
        /// Chooses the one text a card popup shows. Support cards whose description splits into
        /// several sections show either the selected Vanguard ability or the section for the
        /// current saga chapter, prefixed with its chapter numbers in Roman numerals, unless an
        /// Enchanted section sends them back to section 0. Other cards show section 0. When no text
        /// was chosen, the full localized description is returned.
        /// </summary>
        public static string GetPopupCardDescription(Card pSourceCard)
        {
            // ret stays null until a section is chosen; the check at the end of the method fills
            // it when nothing was.
            string ret = null;
            TextData[] aDesc = GetDescriptionLocalizedAdvanced(pSourceCard.Data);
            // Only support cards with more than one section get chapter or ability selection. All
            // others take section 0, which is the base text before any saga tag, the first
            // Vanguard ability, the Enchanted text with its tags removed, or the whole string.
            if (aDesc.Length > 1 && pSourceCard.IsSupport)
            {
                Support support = pSourceCard.GetComponent<Support>();
                // A support card without a Support component skips selection and leaves ret null,
                // which falls through to the full description at the end.
                if (support != null)
                {
                    if (pSourceCard.IsVanguard())
                    {
                        // Vanguard splitting produces one section per ability and no base section,
                        // so the selected ability index is used directly as the array index.
                        int iSelected = pSourceCard.GetSelectedAbilityIndex();
                        ret = aDesc[iSelected].GetText();
                    }
                    else
                    {
                        int iChapter = support.Stats.GetCurrentChapter();
                        // Section 0 is the base text and holds no saga values, so it never
                        // matches. On a match iChapter is reassigned from a chapter number to a
                        // section index: sections [base, saga 1, saga 2,3] with current chapter 3
                        // match at index 2. If nothing matches, iChapter keeps the chapter number
                        // and the range check below decides what happens.
                        for (int i = 0, imax = aDesc.Length; i < imax; i++)
                        {
                            if (aDesc[i].HasSaga(iChapter))
                            {
                                iChapter = i;
                                break;
                            }
                        }
                        // An index inside the array selects that section, which is shown only when
                        // it carries saga values, e.g. values [2,3] give "II,III - <text>". A
                        // section without saga values leaves ret null for the fallback at the end.
                        if (iChapter >= 0 && iChapter < aDesc.Length)
                        {
                            TextData oTextData = aDesc[iChapter];
                            string sDesc = aDesc[iChapter].GetText();
                            int[] vSagaValue = oTextData.GetSagaValue();
                            if (vSagaValue != null)
                            {
                                string sValue = DecimalArrayToRomanNumber(",", vSagaValue);
                                ret = string.Format("{0} - {1}", sValue, sDesc);
                            }
                        }
                        else
                        {
                            // An out-of-range index shows the full localized description, which
                            // still contains the raw markup.
                            ret = GetDescriptionLocalized(pSourceCard);
                        }

                        // An Enchanted section overrides any chapter choice with section 0, the
                        // whole text with the Enchanted tags stripped. Saga splitting takes
                        // priority over Enchanted splitting, so this fires only for descriptions
                        // without saga tags.
                        for (int i = 0; i < aDesc.Length; i++)
                        {
                            if (aDesc[i].GetTextType() == TextType.Enchanted)
                            {
                                ret = aDesc[0].GetText();
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                ret = aDesc[0].GetText();
            }

            // Any path that chose nothing ends with the whole localized description.
            if (ret == null)
            {
                ret = GetDescriptionLocalized(pSourceCard);
            }
            return ret;
        }

        /// <summary>
        /// Splits a description into TextData sections, trying the markup kinds in a fixed order:
        /// saga tags first, then Vanguard tags, then an Enchanted block, and otherwise the whole
        /// string as one Default section. Only the first kind found is used. Index 0 means
        /// something different for each kind, which GetPopupCardDescription relies on when it picks
        /// a section.
        /// </summary>
        public static TextData[] GetDescriptionLocalizedAdvanced(string sValue)
        {
            TextData[] aDescButtons;
            string pattern;
            MatchCollection match;

            // Matches opening tags like <saga="2,3">; the lazy group stops at the first quote
            // followed by a bracket, and closing tags are located separately with IndexOf.
            pattern = "\\<saga\\=\"(.*?)\"\\>";
            match = Regex.Matches(sValue, pattern);
            if (match.Count > 0)
            {
                // n saga tags produce n + 1 sections; slot 0 is filled after the loop, once the
                // position of the first tag is known.
                int count = 1; // start 1 to send base description
                //save description chapters + common
                aDescButtons = new TextData[match.Count + 1];

                int mintIndex;
                TextData oTextData;
                // int.MaxValue marks "not set yet"; Regex.Matches returns matches in string order,
                // so the first match seen has the smallest index.
                int indexFirst = int.MaxValue;

                mintIndex = 0;
                foreach (Match m in match)
                {
                    oTextData = new TextData(TextType.Saga);
                    if (indexFirst == int.MaxValue)
                        indexFirst = m.Index;
                    // A section's text runs from just after its opening tag to the next "</saga>",
                    // or to the end of the string when there is none; SetText trims it.
                    int index = m.Index + m.Length;
                    int innerIndex = sValue.IndexOf("</saga>", index);
                    if (innerIndex == -1) innerIndex = sValue.Length;
                    oTextData.SetText(sValue.Substring(index, innerIndex - index));

                    // The chapter list is read between the first two quotes after the tag start,
                    // so "2,3" becomes [2, 3]. int.Parse accepts surrounding spaces but throws on
                    // an empty or non-numeric segment, such as the middle of "2,,3", and nothing
                    // here catches that.
                    int indexInt = sValue.IndexOf('"', m.Index);
                    indexInt++;
                    int indexInt2 = sValue.IndexOf('"', indexInt);

                    string sVal = sValue.Substring(indexInt, indexInt2 - indexInt);
                    string[] sSegs = sVal.Split(',');
                    int[] values = new int[sSegs.Length];
                    for (int i = 0; i < sSegs.Length; i++)
                    {
                        values[i] = int.Parse(sSegs[i]);
                    }
                    oTextData.SetSagaValue(values);

                    aDescButtons[count++] = oTextData;
                }

                //Get description Base
                oTextData = new TextData();
                // The base text is everything before the first saga tag, trimmed; text that sits
                // after a closing tag and before the next opening tag is not placed in any
                // section.
                oTextData.SetText(sValue.Substring(0, indexFirst));
                aDescButtons[0] = oTextData;
            }
            else
            {
                // Vanguard tags are matched case-sensitively and, unlike sagas, get no base slot,
                // so the array holds exactly one section per tag.
                pattern = "<Vanguard\\=\"(.*?)\">";
                match = Regex.Matches(sValue, pattern);
                if (match.Count > 0)
                {
                    aDescButtons = new TextData[match.Count];
                    TextData oTextData;
                    int i = 0;
                    foreach (Match m in match)
                    {
                        TextType t = TextType.AbilityPassive;
                        // The ability kind comes from substrings of the lower-cased whole tag,
                        // checked in the order plus, minus, neut; a tag containing none of them is
                        // passive. Example: <Vanguard="Minus2"> lower-cases to <vanguard="minus2">
                        // and becomes AbilityMinus.
                        string tText = m.Value.ToLower();
                        if (tText.Contains("plus"))
                        {
                            t = TextType.AbilityPlus;
                        }
                        else if (tText.Contains("minus"))
                        {
                            t = TextType.AbilityMinus;
                        }
                        else if (tText.Contains("neut"))
                        {
                            t = TextType.AbilityNeutral;
                        }

                        oTextData = new TextData(t);
                        int index = m.Index + m.Length;
                        // Text runs to the next "</Vanguard>" or to the end of the string and is
                        // trimmed by SetText.
                        int innerIndex = sValue.IndexOf("</Vanguard>", index);
                        if (innerIndex == -1) innerIndex = sValue.Length;
                        oTextData.SetText(sValue.Substring(index, innerIndex - index));
                        aDescButtons[i++] = oTextData;
                    }
                }
                else
                {
                    //Check for cards with special Enchanted Description
                    int iEnchanted = sValue.IndexOf("<Enchanted>");
                    // Only the first <Enchanted> block is read; its inner text ends at the next
                    // closing tag or at the end of the string.
                    if (iEnchanted >= 0)
                    {
                        iEnchanted += "<Enchanted>".Length;
                        int iEnchantedEnd = sValue.IndexOf("</Enchanted>", iEnchanted);
                        if (iEnchantedEnd == -1)
                            iEnchantedEnd = sValue.Length;

                        string sEnchantedDesc = sValue.Substring(iEnchanted, iEnchantedEnd - iEnchanted);
                        TextData oEnchanted = new TextData(TextType.Enchanted);
                        oEnchanted.SetText(sEnchantedDesc);

                        // Section 0 is the full text with every Enchanted tag removed, built
                        // through the string constructor, so it keeps type Default and is not
                        // trimmed. Section 1 holds the trimmed inner text, typed Enchanted.
                        aDescButtons = new TextData[2];
                        aDescButtons[0] = new TextData(sValue.Replace("<Enchanted>", string.Empty).Replace("</Enchanted>", string.Empty));
                        aDescButtons[1] = oEnchanted;
                    }
                    else
                    {
                        // Plain text becomes a single untrimmed Default section.
                        aDescButtons = new TextData[1];
                        aDescButtons[0] = new TextData(sValue);
                    }
                }
            }

            // Every path fills index 0, so the returned array is never empty.
            return aDescButtons;
        }

        /// <summary>
        /// Returns the inner text of the Enchanted block when the string has one and no saga or
        /// Vanguard tags, which take priority in splitting; otherwise the input comes back
        /// unchanged.
        /// </summary>
        public static string GetDescriptionEnchanted(string sSource)
        {
            string ret = null;
            TextData[] aDesc = GetDescriptionLocalizedAdvanced(sSource);
            foreach (TextData textData in aDesc)
            {
                if (textData.GetTextType() == TextType.Enchanted)
                {
                    ret = textData.GetText();
                    break;
                }
            }

            if (ret == null)
            {
                ret = sSource;
            }
            return ret;
        }

        public static string ParseLocalizationVariables(string sStringKey, List<string> lLocalizationVariables)
        {
            // Passing null for bUseLocalized selects the heuristic mode described below.
            return ParseLocalizationVariables(sStringKey, lLocalizationVariables, null);
        }
        public static string ParseLocalizationVariables(string sStringKey, List<string> lLocalizationVariables, bool? bUseLocalized)
        {
            // The key is resolved first. With no variables, string.Format is skipped, so literal
            // braces in the text are kept.
            string result = Lorrorio.Localization.Localization.GetString(sStringKey);
            if (lLocalizationVariables != null && lLocalizationVariables.Count > 0)
            {
                object[] parseValues;
                // bUseLocalized picks how variables become format arguments: true resolves every
                // variable as a key, false passes them raw, and null applies the heuristic below.
                if (bUseLocalized.HasValue)
                {
                    if (bUseLocalized.Value)
                    {
                        parseValues = new object[lLocalizationVariables.Count];
                        for (int i = 0; i < lLocalizationVariables.Count; i++)
                        {
                            parseValues[i] = Lorrorio.Localization.Localization.GetString(lLocalizationVariables[i]);
                        }
                    }
                    else
                    {
                        parseValues = lLocalizationVariables.ToArray();
                    }
                }
                else
                {
                    // Heuristic mode starts from the raw values and replaces some of them: a value
                    // starting with '<' goes through ProcessStringValue, a value longer than three
                    // characters is looked up as a key, and shorter ones stay literal. Example:
                    // ["3", "Some_Key"] keeps "3" and localizes "Some_Key"; null and empty entries
                    // stay as they are.
                    parseValues = lLocalizationVariables.ToArray();
                    for (int i = 0; i < lLocalizationVariables.Count; i++)
                    {
                        string trimValue = lLocalizationVariables[i];
                        if (trimValue != null && trimValue.Length > 0)
                        {
                            if (trimValue[0] == '<')
                            {
                                //Parse key
                                parseValues[i] = Lorrorio.Localization.Localization.ProcessStringValue(trimValue, true);
                            }
                            else if (trimValue.Length > 3)
                            {
                                //Localize
                                parseValues[i] = Lorrorio.Localization.Localization.GetString(trimValue);
                            }
                        }
                    }
                }

                try
                {
                    // A FormatException, such as a {2} placeholder with only two variables, is
                    // logged as a warning, and the localized text is returned unformatted.
                    result = string.Format(result, parseValues);
                }
                catch (FormatException)
                {
                    UnityEngine.Debug.LogWarning("Invalid format in description for Key: " + sStringKey);
                }
            }
            return result;
        }

        /// <summary>
        /// Constructs the target subject e.g. "creature with trample".
        /// </summary>
        /// <param name='filter'>
        /// Filter to extract the target subject from
        /// </param>
        /// <param name='defaultTarget'>
        /// Default target if no card type is provided e.g. "card"
        /// </param>
        /// <param name='bConditionalStats'>
        /// optional, is true then only write power / toughness and don't use with
        /// </param>
        public static string GetSubject(FilterData filter, string defaultTarget = "card", bool bConditionalStats = false)
        {
            return GetSubject(filter, string.Empty, defaultTarget, bConditionalStats);
        }

        /// <summary>
        /// Constructs the target subject with an identifier e.g. "each creature with trample"
        /// </summary>
        /// <param name='filter'>
        /// Filter to extract the target subject from
        /// </param>
        /// <param name='identifier'>
        /// Identifier such as each, all, a...
        /// </param>
        /// <param name='defaultTarget'>
        /// Default target if no card type is provided e.g. "card"
        /// </param>
        /// <param name='bConditionalStats'>
        /// optional, is true then only write power / toughness and don't use with
        /// </param>
        public static string GetSubject(FilterData filter, string identifier, string defaultTarget, bool bConditionalStats = false)
        {
            // A null filter ignores the identifier and gives "a " plus the default target, e.g. "a
            // card".
            if (filter == null)
            {
                return string.Format("a {0}", defaultTarget);
            }

            StringBuilder description = new StringBuilder();
            // initialized records whether anything has been written yet, which decides between a
            // leading "a " and a separating space. counted records that a count was written, which
            // pluralizes the type names that follow.
            bool initialized = false;
            bool counted = false;

            if (!string.IsNullOrEmpty(identifier))
            {
                initialized = true;
                description.Append(identifier);
            }

            if (filter.EvergreenTypeFilter != null && filter.EvergreenTypeFilter.EvergreenTypes.Count > 0)
            {
                // Only a Non evergreen filter is written here, as an adjective before the noun ("a
                // non x"); other operators are written later as a " with ..." clause. counted is
                // still false at this point.
                if (filter.EvergreenTypeFilter.Operator == BooleanOperator.Non)
                {
                    if (!initialized)
                    {
                        description.Append("a ");
                        initialized = true;
                    }
                    else
                    {
                        description.Append(" ");
                    }

                    description.AppendFormat("{0}", GetCollection(filter.EvergreenTypeFilter.EvergreenTypes, true, filter.EvergreenTypeFilter.Operator,counted));
                }
            }

            // A count takes the place of the article, so with no identifier nothing precedes it.
            // Example: Count GreaterEqual 2 with card type Creature yields "2 or more creatures",
            // the type pluralized because counted is now true.
            if (filter.Count != null && filter.Count.Value > 0)
            {
                if (!initialized)
                {
                    initialized = true;
                }
                else
                {
                    description.Append(" ");
                }

                description.Append(GetComparisonValue(filter.Count));
                counted = true;
            }

            // Mana colors and gem ability types come before the noun as adjectives, each joined by
            // its own filter's operator.
            if (filter.ManaColorFilter != null && filter.ManaColorFilter.ManaColors.Count > 0)
            {
                if (!initialized)
                {
                    description.Append("a ");
                    initialized = true;
                }
                else
                {
                    description.Append(" ");
                }

                description.Append(GetCollection(filter.ManaColorFilter.ManaColors, true, filter.ManaColorFilter.Operator));
            }

            if (filter.GemFilter != null && filter.GemFilter.GemAbilityTypes != null && filter.GemFilter.GemAbilityTypes.Count > 0)
            {
                if (!initialized)
                {
                    description.Append("a ");
                    initialized = true;
                }
                else
                {
                    description.Append(" ");
                }

                description.Append(GetCollection(filter.GemFilter.GemAbilityTypes, true, filter.GemFilter.Operator));
            }

            // Subtypes are written with no article or separating space and are always joined with
            // "or". Setting initialized makes the type or default noun that follows get a leading
            // space, so subtype S and type Creature give "s creature".
            if (filter.CardSubTypeFilter != null && filter.CardSubTypeFilter.CardSubTypes.Count > 0)
            {
                initialized = true;
                description.Append(GetCollection(filter.CardSubTypeFilter.CardSubTypes, true, BooleanOperator.Or,counted));
            }

            if (filter.CardTypeFilter != null && filter.CardTypeFilter.CardTypes.Count > 0)
            {
                if (!initialized)
                {
                    description.Append("a ");
                    initialized = true;
                }
                else
                {
                    description.Append(" ");
                }

                // The historic adjective sits between the article and the type names, e.g. "a
                // historic creature".
                if (filter.HistoricFilterType == HistoricFilterType.Historic)
                {
                    description.Append("historic ");
                }
                else if (filter.HistoricFilterType == HistoricFilterType.NotHistoric)
                {
                    description.Append("non-historic ");
                }

                // Card types take the pluralization decided by counted, so a count filter turns
                // "creature" into "creatures".
                description.Append(GetCollection(filter.CardTypeFilter.CardTypes, true, filter.CardTypeFilter.Operator, counted));
            }
            else
            {
                // With no card types, the default target is the noun and gets the same article,
                // historic and plural handling; a count of 3 with default "card" gives "3 cards".
                if (!initialized)
                {
                    description.Append("a ");
                    initialized = true;
                }
                else
                {
                    description.Append(" ");
                }

                if (filter.HistoricFilterType == HistoricFilterType.Historic)
                {
                    description.Append("historic ");
                }
                else if (filter.HistoricFilterType == HistoricFilterType.NotHistoric)
                {
                    description.Append("non-historic ");
                }

                description.Append(defaultTarget);
                if (counted)
                {
                    description.Append("s");
                }
            }

            // Stat and cost clauses are collected apart from the main phrase because
            // bConditionalStats decides where they go: right after the noun, or at the very end in
            // "has" form.
            StringBuilder extraFilterDescription = new StringBuilder(string.Empty);
            if (filter.Power != null && filter.Power.Value > 0)
            {
                extraFilterDescription.AppendFormat(" with power {0}", GetComparisonValue(filter.Power));
                if (filter.Toughness != null && filter.Toughness.Value > 0)
                {
                    extraFilterDescription.AppendFormat(" and toughness {0}", GetComparisonValue(filter.Toughness));
                }
            }
            else if (filter.Toughness != null && filter.Toughness.Value > 0)
            {
                // Toughness on its own is called shield when the filter's types include Support;
                // when power is also present it is always called toughness.
                if (filter.CardTypeFilter != null && filter.CardTypeFilter.CardTypes.Contains(CardType.Support))
                {
                    extraFilterDescription.AppendFormat(" with shield {0}", GetComparisonValue(filter.Toughness));
                }
                else
                {
                    extraFilterDescription.AppendFormat(" with toughness {0}", GetComparisonValue(filter.Toughness));
                }
            }

            if (filter.ConvertedCost != null && filter.ConvertedCost.Value > 0)
            {
                // AppendIfNotEmpty links a clause to an earlier one with " and". Example: power 3
                // GreaterEqual and cost 2 Equal give " with power 3 or more and with Mana cost 2".
                AppendIfNotEmpty(extraFilterDescription, " and");

                extraFilterDescription.AppendFormat(" with Mana cost {0}", GetComparisonValue(filter.ConvertedCost));
            }

            if (filter.ConvertedCostRemaining != null && filter.ConvertedCostRemaining.Value > 0)
            {
                AppendIfNotEmpty(extraFilterDescription, " and");
                extraFilterDescription.AppendFormat(" with {0} Mana left to fill", GetComparisonValue(filter.ConvertedCostRemaining));
            }

            if (filter.NumberOfReinforcements != null && filter.NumberOfReinforcements.Value > 0)
            {
                AppendIfNotEmpty(extraFilterDescription, " and");
                extraFilterDescription.AppendFormat(" with {0} Reinforcement", GetComparisonValue(filter.NumberOfReinforcements));
            }

            // CardOrder also needs a comparison type other than None before it is worded.
            if (filter.CardOrder != null && filter.CardOrder.Value > 0 && filter.CardOrder.ComparisonType != ComparisonType.None)
            {
                AppendIfNotEmpty(extraFilterDescription, " and");
                extraFilterDescription.AppendFormat(" at order {0}", GetComparisonValue(filter.CardOrder));
            }

            if (filter.BuffedFilterType != BuffedFilterType.None)
            {
                AppendIfNotEmpty(extraFilterDescription, " and");
            }

            if (filter.EvergreenTypeFilter != null && filter.EvergreenTypeFilter.EvergreenTypes.Count > 0)
            {
                // Non evergreen filters were already written before the noun; any other operator
                // is appended here as a " with ..." clause, without a linking " and".
                if (filter.EvergreenTypeFilter.Operator != BooleanOperator.Non)
                {
                    extraFilterDescription.AppendFormat(" with {0}", GetCollection(filter.EvergreenTypeFilter.EvergreenTypes, true, filter.EvergreenTypeFilter.Operator, counted));
                }
            }

            // In the normal form, the clauses follow the noun directly and any "(is)" token in
            // them becomes "with".
            if (!bConditionalStats)
            {
                description.Append(extraFilterDescription.Replace("(is)","with"));
            }


            if (filter.SortParams != null && filter.SortParams.Count > 0) {
                // Sort parameters are joined with RenrenorArrayUtility.Join into ", ordered by
                // lower a, b,", trailing comma included.
                description.Append(string.Format(", ordered by lower {0},",RenrenorArrayUtility.Join(", ",filter.SortParams.ToArray())));
            }

            if (filter.ControlType == ControlType.Control)
            {
                description.Append(" you control");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                description.Append(" your opponent controls");
            }


            // ", but" is inserted only when both a control and an owner condition are set, giving
            // e.g. "creature you control, but your Opponent is Owner".
            if (filter.ControlType != ControlType.None && filter.OwnerType != ControlType.None )
            {
                description.Append(", but");
            }

            if (filter.OwnerType == ControlType.Control)
            {
                description.Append(" you are Owner");
            }
            else if (filter.OwnerType == ControlType.DontControl)
            {
                description.Append(" your Opponent is Owner");
            }

            // Card id filters are written verbatim with the raw id.
            if (!string.IsNullOrEmpty(filter.CardId))
            {
                description.AppendFormat(" with id : {0}", filter.CardId);
            }
            if (!string.IsNullOrEmpty(filter.IgnoreCardId))
            {
                description.AppendFormat(" without id : {0}", filter.IgnoreCardId);
            }

            if (filter.LocationType != LocationType.None)
            {
                // A location value not named in the switch leaves only " in the".
                description.Append(" in the");
                switch (filter.LocationType)
                {
                    case LocationType.Graveyard:
                        description.Append(" graveyard");
                        break;
                    case LocationType.Library:
                        description.Append(" library");
                        break;
                    case LocationType.Hand:
                        description.Append(" hand");
                        break;
                    case LocationType.Battlefield:
                        description.Append(" battlefield");
                        break;
                    case LocationType.Exile:
                        description.Append(" exile");
                        break;
                    case LocationType.Deck:
                        description.Append(" deck");
                        break;
                }
            }

            // The conditional form puts the clauses last and turns "with" into "has" and "(is)"
            // into "is", e.g. "a creature you control has power 3 or more". StringBuilder.Replace
            // changes extraFilterDescription in place and matches substrings anywhere in it.
            if (bConditionalStats)
            {
                description.Append(extraFilterDescription.Replace("with", "has").Replace("(is)","is"));
            }

            return description.ToString();
        }

        private static void AppendIfNotEmpty(StringBuilder pStringBuilder, string sAppend)
        {
            // The connector is added only after an earlier clause, so the first clause never
            // starts with " and".
            if (pStringBuilder.Length > 0)
            {
                pStringBuilder.Append(sAppend);
            }
        }

        public static string GetConditions(CardData card, List<ConditionData> conditions)
        {
            List<string> conditionDescriptionList = new List<string>();

            // The first condition is prefixed with "if" and the rest are appended plainly. Joining
            // with And and a non-null separator puts ", " before the last item too, so three
            // conditions read "if A, B, C". An empty list returns an empty string.
            for (int i = 0; i < conditions.Count; ++i)
            {
                if (i == 0)
                {
                    conditionDescriptionList.Add(string.Format("if {0}", ConditionRunner.GetDescription(card, conditions[i])));
                }
                else
                {
                    conditionDescriptionList.Add(ConditionRunner.GetDescription(card, conditions[i]));
                }
            }

            return GetCollectionString(conditionDescriptionList, false, BooleanOperator.And,false, ", ");

        }

        public static string GetComparisonValue(ComparisonValue value, bool bDoNotIgnoreZero = false)
        {
            // Non-positive values count as "no condition" and give an empty string unless
            // bDoNotIgnoreZero is set; a null value is always empty.
            if (value == null || (!bDoNotIgnoreZero && value.Value <= 0))
            {
                return string.Empty;
            }

            // Example: GreaterEqual 3 gives "3 or more" and Range 2 with Max 4 gives "between 2
            // and 4"; None and other unlisted types give an empty string.
            switch (value.ComparisonType)
            {
                case ComparisonType.GreaterEqual:
                    return string.Format("{0} or more", value.Value);
                case ComparisonType.LessEqual:
                    return string.Format("{0} or less", value.Value);
                case ComparisonType.Greater:
                    return string.Format("more than {0}", value.Value);
                case ComparisonType.Less:
                    return string.Format("less than {0}", value.Value);
                case ComparisonType.Equal:
                    return string.Format("{0}", value.Value);
                case ComparisonType.DifferenceGreaterEqual:
                    return string.Format("at least {0} or more", value.Value);
                case ComparisonType.Range:
                    return string.Format("between {0} and {1}", value.Value, value.Max);
                default:
                    return string.Empty;
            }
        }

        public static string GetDescription(CardData cardData, List<AbilityData> abilities)
        {
            StringBuilder description = new StringBuilder();

            // Concatenates each ability's sentence; GetAbilityDescription already ends non-empty
            // ones with ".\n", so no separator is added here.
            for (int i = 0; i < abilities.Count; ++i)
            {
                description.Append(GetAbilityDescription(cardData, abilities[i]));
            }

            return description.ToString();
        }

        public static string GetDescription(Card card)
        {
            StringBuilder description = new StringBuilder();            

            var sup = card.GetComponent<Support>();
            // A support with a shield starts the text with its remaining shield, e.g. "3 Shield
            // Remaining".
            if (null != sup && sup.Stats != null && sup.Stats.HasSupportShield)
            {
                description.AppendFormat("{0} Shield Remaining\n", sup.Stats.SupportShield);
            }

            // Every EffectBase component adds a bold line holding its runtime class name rather
            // than localized text.
            var effect = card.GetComponents<EffectBase>();
            for (int i = 0; i < effect.Length; i++)
            {
                var t = effect[i].GetType();
                string title = t.Name;
                description.Append("<b>" + title + "</b>\n");
            }
            Ability[] abilities = card.GetComponents<Ability>();

            for (int i = 0; i < abilities.Length; ++i)
            {
                description.Append(GetAbilityDescription(card.Data, abilities[i].Data));
            }

            string descret = description.ToString();
            // Only one final newline is trimmed; the line breaks between sentences stay.
            if (descret.Length > 0 && descret[descret.Length - 1] == '\n')
            {
                descret = descret.Remove(descret.Length - 1, 1);
            }

            return descret;
        }

        public static string GetDescription(Card card, ActionData action)
        {
            // A null card is passed on as null data; GetActionDescription reads card data only for
            // its Title and substitutes "UNKNOWN" when it is missing.
            return GetDescription(card == null? null : card.Data, action);
        }

        public static string GetDescription(CardData cardData, ActionData action)
        {
            // Non-empty text is capitalized and ends with ".\n" unless it already ends in a
            // newline, as the Renown text does; a null action comes back as "NULL.\n".
            var description = GetActionDescription(cardData, action, "UNKNOWN");
            if (!string.IsNullOrEmpty(description))
            {
                description = UppercaseFirstLetter(description);
                if (description[description.Length - 1] != '\n')
                {
                    description += ".\n";
                }
            }

            return description;
        }

        private static string GetActionDescription(CardData card, ActionData action, string abilitySubject = "UNKNOWN")
        {
            // Both a null action and a null ActionFilter return the literal "NULL", so later cases
            // read ActionFilter without checks; TargetFilter may still be null.
            if (action == null || action.ActionFilter == null) return "NULL";

            // Renown returns early with its complete reminder text ending in a newline, skipping
            // the subject, duration and control parts.
            if (action.ActionType == ActionType.Renown)
            {
                return string.Format("<b>Renown {0}</b>(If it isn’t renowned, put {0} +1/+1 counter(s) on it and it becomes renowned.)\n",
                    GetCountDescription(action, abilitySubject));
            }

            // The sentence is built in three parts: a subject from TargetType, a verb phrase from
            // ActionType, then duration and control suffixes.
            string description = string.Empty;
            // singular selects the first alternative of the ternaries below: a "target creature"
            // subject (false) gets "takes", while "you" (true) gets "take". Cases that do not set
            // it keep true.
            bool singular = true;

            switch (action.TargetType)
            {
                case TargetType.AbilityCard:
                    // The ability's own card is named by its raw Title, not its localized title.
                    description += string.Format("{0} ", card == null ? "UNKNOWN" : card.Title);
                    singular = false;
                    break;
                case TargetType.AbilityController:
                    description += "you ";
                    singular = true;
                    break;
                case TargetType.Opponent:
                    description += "the opponent's planeswalker ";
                    singular = false;
                    break;
                case TargetType.CardOwnerController:
                    description += "the card's planeswalker ";
                    singular = false;
                    break;
                case TargetType.TurnController:
                    description += "the current turn's planeswalker ";
                    singular = false;
                    break;
                case TargetType.TriggerCard:
                    description += string.Format("{0} ", abilitySubject);
                    singular = true;
                    break;
                case TargetType.TriggerController:
                    description += string.Format("{0}'s controller ", abilitySubject);
                    singular = true;
                    break;
                case TargetType.Each:
                    // Each, Other, One and Another pass their word to GetSubject as the
                    // identifier, e.g. One with a Creature type filter gives "target creature ".
                    description += string.Format("{0} ", GetSubject(action.TargetFilter, "all", "card"));
                    singular = true;
                    break;
                case TargetType.Other:
                    description += string.Format("{0} ", GetSubject(action.TargetFilter, "other", "card"));
                    singular = true;
                    break;
                case TargetType.One:
                    description += string.Format("{0} ", GetSubject(action.TargetFilter, "target", "card"));
                    singular = false;
                    break;
                case TargetType.Another:
                    description += string.Format("{0} ", GetSubject(action.TargetFilter, "another", "card"));
                    singular = false;
                    break;
                case TargetType.Any:
                    description += "[DEPRECATED] ";
					break;
                case TargetType.ChainController:
                    description += "that targets controller ";
                    singular = true;
                    break;
                case TargetType.PreviousAbilityTargets:
                    description += "the previous abilities targets ";
                    break;
                case TargetType.ContextCard:
                    description += string.Format("{0} ", abilitySubject);
                    singular = false;
                    break;

                case TargetType.FirstCount:
                    // FirstCount wording: a variable count names the variable ("the first <name> *
                    // m" when the multiplier exceeds 1); a literal count above 1 gives "the first
                    // N", or "each" for a Range; otherwise a Range gives "each between a and b"
                    // and anything else "the first". With a null TargetFilter none of the branches
                    // writes a subject.
                    if (action.TargetFilter != null && action.TargetFilter.VariableCount != ActionVariableCount.None)
                    {
                        string measure = string.Format("the first {0}", action.TargetFilter.VariableCount.ToString());
                        if (action.TargetFilter.VariableCountMultiplier > 1)
                        {
                            measure += " * " + action.TargetFilter.VariableCountMultiplier;
                        }
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, measure, "card"));
                    }
                    else if (action.TargetFilter != null && action.TargetFilter.Count != null && action.TargetFilter.Count.Value > 1)
                    {
                        if (action.TargetFilter.Count.ComparisonType == ComparisonType.Range)
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, "each", "card"));
                        }
                        else
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("the first {0}", action.TargetFilter.Count.Value), "card"));
                        }
                        singular = true;
                    }
                    else if (action.TargetFilter != null)
                    {
                        if (action.TargetFilter.Count != null && action.TargetFilter.Count.ComparisonType == ComparisonType.Range)
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("each between {0} and {1}", action.TargetFilter.Count.Value, action.TargetFilter.Count.Max), "card"));
                        }
                        else
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, "the first", "card"));
                        }
                        singular = false;
                    }
                    break;
                case TargetType.RandomCount:
                    // RandomCount follows FirstCount without Range handling; its last branch also
                    // runs with a null TargetFilter, where GetSubject falls back to "a card".
                    if (action.TargetFilter != null && action.TargetFilter.VariableCount != ActionVariableCount.None)
                    {
                        var measure = string.Format("the Random {0}", action.TargetFilter.VariableCount.ToString());
                        if (action.TargetFilter.VariableCountMultiplier > 1)
                        {
                            measure += " * " + action.TargetFilter.VariableCountMultiplier;
                        }
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, measure, "card"));
                    }
                    else if (action.TargetFilter != null && action.TargetFilter.Count != null && action.TargetFilter.Count.Value > 1)
                    {
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("the Random {0}", action.TargetFilter.Count.Value), "card"));
                        singular = true;
                    }
                    else
                    {
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, "the Random", "card"));
                        singular = false;
                    }
                    break;
                case TargetType.LastCount:
                    // LastCount follows the FirstCount pattern with "last" wording; a Range count
                    // above 1 becomes "each from the last".
                    if (action.TargetFilter != null && action.TargetFilter.VariableCount != ActionVariableCount.None)
                    {
                        var measure = string.Format("the last {0}", action.TargetFilter.VariableCount.ToString());
                        if (action.TargetFilter.VariableCountMultiplier > 1)
                        {
                            measure += " * " + action.TargetFilter.VariableCountMultiplier;
                        }
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, measure, "card"));
                    }
                    else if (action.TargetFilter != null && action.TargetFilter.Count != null && action.TargetFilter.Count.Value > 1)
                    {
                        if (action.TargetFilter.Count.ComparisonType == ComparisonType.Range)
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, "each from the last", "card"));
                        }
                        else
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("the last {0}", action.TargetFilter.Count.Value), "card"));
                        }
                        singular = true;
                    }
                    else
                    {
                        if (action.TargetFilter != null && action.TargetFilter.Count != null && action.TargetFilter.Count.ComparisonType == ComparisonType.Range)
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("each between the last {0} and {1}", action.TargetFilter.Count.Value, action.TargetFilter.Count.Max), "card"));
                        }
                        else
                        {
                            description += string.Format("{0} ", GetSubject(action.TargetFilter, "the last", "card"));
                        }
                        singular = false;
                    }
                    break;
                case TargetType.PickOne:
                    // With no count above 1 the pick is worded as "one of the 3". PickOne needs a
                    // non-null TargetFilter because its LocationType is read directly below.
                    if (action.TargetFilter != null && action.TargetFilter.Count != null && action.TargetFilter.Count.Value > 1)
                    {
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, string.Format("one of the {0}", action.TargetFilter.Count.Value), "card"));
                        singular = true;
                    }
                    else
                    {
                        description += string.Format("{0} ", GetSubject(action.TargetFilter, "one of the 3", "card"));
                        singular = false;
                    }
                    description += "in the";
                    switch (action.TargetFilter.LocationType)
                    {
                        case LocationType.Graveyard:
                            description += " graveyard";
                            break;
                        case LocationType.Library:
                            description += " library";
                            break;
                        case LocationType.Hand:
                            description += " hand";
                            break;
                        case LocationType.Battlefield:
                            description += " battlefield";
                            break;
                        case LocationType.Deck:
                            description += " Deck";
                            break;
                        case LocationType.None:
                            description += " ERROR_NO_LOC";
                            break;
                    }
                    description += " ";
                    break;
                case TargetType.ChainResult:
                    description += " it ";
                    break;
                case TargetType.PickOneRest:
                    description += " the rest ";
                    break;
                case TargetType.Gems:
                    // Gem targets name a planeswalker's colors when the types include
                    // Planeswalker, otherwise the filter's mana colors; GetGemsDescription adds a
                    // gem ability clause.
                    if (action.TargetFilter != null)
                    {
                        if (action.TargetFilter.CardTypeFilter != null && action.TargetFilter.CardTypeFilter.CardTypes != null && action.TargetFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
                        {
                            var subject = string.Empty;
                            if (action.TargetFilter.ControlType == ControlType.None)
                            {
                                subject = "the planeswalkers";
                            }
                            else if (action.TargetFilter.ControlType == ControlType.Control)
                            {
                                subject = "your planeswalker's";
                            }
                            else
                            {
                                subject = "your opponent planeswalker's";
                            }
                            description += string.Format("{0} colors gems{1} ", subject, GetGemsDescription(action.TargetFilter, true));
                        }
                        else if (action.TargetFilter.ManaColorFilter != null && action.TargetFilter.ManaColorFilter.ManaColors != null)
                        {
                            description += string.Format("{0} gems{1} ", GetCollection(action.TargetFilter.ManaColorFilter.ManaColors, true, action.TargetFilter.ManaColorFilter.Operator), GetGemsDescription(action.TargetFilter, true));
                        }
                    }
                    break;
                // Target types without a case, such as Chain and ContextController, add no
                // subject, so the sentence starts with the verb phrase.
                default:
                    break;
            }

            switch (action.ActionType)
            {
                case ActionType.DealDamage:
                    // Example: One with a Creature type filter and Count 3 gives "target creature
                    // takes 3 damage", which GetDescription turns into "Target creature takes 3
                    // damage.\n".
                    description += string.Format("{0} {1} damage", singular ? "take" : "takes", GetCountDescription(action, abilitySubject));
                    break;
                case ActionType.DiscardCard:
                    // Card-selecting targets read passively ("gets discarded"), player targets get
                    // "discards N card(s)" plus the selection order, and other targets use the
                    // singular form.
                    if (action.TargetType == TargetType.FirstCount || action.TargetType == TargetType.LastCount || action.TargetType == TargetType.None)
                    {
                        description += "gets discarded";
                    }
                    else if (action.TargetType == TargetType.AbilityController || action.TargetType == TargetType.TriggerController || action.TargetType == TargetType.Opponent)
                    {
                        description += string.Format("discards {0} card(s)", GetCountDescription(action, abilitySubject));

                        switch (action.TargetPriority)
                        {
                            case TargetPriority.FirstToLast:
                                description += " from first to last";
                                break;
                            case TargetPriority.LastToFirst:
                                description += " from last to first";
                                break;
                            case TargetPriority.Random:
                                description += " randomly";
                                break;
                        }
                    }
                    else
                    {
                        description += string.Format("{0} {1} card(s)", singular ? "discard" : "discards", GetCountDescription(action, abilitySubject));
                    }
                    break;
                case ActionType.DrawCard:
                    // Any player-type target draws; every other target, such as a card, is worded
                    // as being cloned N time(s).
                    if (action.TargetType == TargetType.AbilityController || action.TargetType == TargetType.ChainController || action.TargetType == TargetType.ContextController
                        || action.TargetType == TargetType.TriggerController || action.TargetType == TargetType.CardOwnerController || action.TargetType == TargetType.TurnController 
                        || action.TargetType == TargetType.Opponent)
                    {
                        description += string.Format("{0} {1} card(s)", singular ? "draw" : "draws", GetCountDescription(action, abilitySubject));
                    }
                    else
                    {
                        description += string.Format("is cloned {0} time(s)", GetCountDescription(action, abilitySubject));
                    }
                    break;
                case ActionType.GainLife:
                    description += string.Format("{0} {1} life", singular ? "gains" : "gain", GetCountDescription(action, abilitySubject));
                    break;
                case ActionType.ConsumeRaid:
                    description += string.Format("{0} {1} Raid", singular ? "consume" : "consume", GetCountDescription(action, abilitySubject));
                    break;
                case ActionType.Enrage:
                    description += "becomes enraged";
                    break;
                case ActionType.ModifyStats:
                    // Fixed stats are signed: 2 gives "+2", 0 gives "0" and -1 keeps "-1". A
                    // VariablePowerData with a count type takes precedence over the VariablePower
                    // enum, and the same holds for toughness. Example: Power 2 and Toughness -1
                    // after a "target" subject give "gets +2/-1".
                    var power = action.Power > 0 ? "+" + action.Power : action.Power.ToString();
                    var toughness = action.Toughness > 0 ? "+" + action.Toughness : action.Toughness.ToString();
                    if (action.VariablePowerData != null && action.VariablePowerData.VariableCountType != VariableCountType.None)
                    {
                        power = GetAdvancedCountDescription(action.VariablePowerData, abilitySubject);
                    }
                    else if (action.VariablePower != ActionVariableCount.None)
                    {
                        power = action.VariablePower.ToString();

                        if (action.VariablePowerMultiplier > 1)
                        {
                            power += " * " + action.VariablePowerMultiplier;
                        }
                    }

                    if (action.VariableToughnessData != null && action.VariableToughnessData.VariableCountType != VariableCountType.None)
                    {
                        toughness = GetAdvancedCountDescription(action.VariableToughnessData, abilitySubject);
                    }
                    else if (action.VariableToughness != ActionVariableCount.None)
                    {
                        toughness = action.VariableToughness.ToString();

                        if (action.VariableToughnessMultiplier > 1)
                        {
                            toughness += " * " + action.VariableToughnessMultiplier;
                        }
                    }

                    description += string.Format("{0} {1}/{2}", singular ? "get" : "gets", power, toughness);
                    break;
                case ActionType.Destroy:
                    description += string.Format("{0} destroyed", singular ? "are" : "is");
                    break;
                case ActionType.MoveCard:
                    // When there is a target, its source location is named first ("in the
                    // graveyard "), then the destination phrase comes from action.LocationType.
                    if (action.TargetFilter != null && action.TargetType != TargetType.None)
                    {
                        description += "in the";
                        switch (action.TargetFilter.LocationType)
                        {
                            case LocationType.Graveyard:
                                description += " graveyard";
                                break;
                            case LocationType.Library:
                                description += " library";
                                break;
                            case LocationType.Hand:
                                description += " hand";
                                break;
                            case LocationType.Battlefield:
                                description += " battlefield";
                                break;
                            case LocationType.Deck:
                                description += " deck";
                                break;
                            case LocationType.None:
                                description += " ERROR_NO_LOC";
                                break;
                        }
                        description += " ";
                    }
                    switch (action.LocationType)
                    {
                        case LocationType.Graveyard:
                            description += "is moved into graveyard";
                            break;
                        case LocationType.Library:
                            description += "is moved into library";
                            break;
                        case LocationType.Hand:
                            description += "is moved into hand";
                            break;
                        case LocationType.Battlefield:
                            description += "is moved into the battlefield";

                            // Keeping reinforcements is mentioned only for the battlefield; a
                            // positive MaxKeepReinforcementsCount adds "(up to N)".
                            if (action.KeepReinforcements)
                            {
                                description += " with it's reinforcements";
                                if (action.MaxKeepReinforcementsCount > 0)
                                {
                                    description += string.Format(" (up to {0})", action.MaxKeepReinforcementsCount);
                                }
                            }
                            break;
                        case LocationType.Exile:
                            description += "is exiled";
                            break;
                        case LocationType.Deck:
                            description += "is moved into... deck?";
                            break;
                        case LocationType.None:
                            description += " ERROR_NO_LOC";
                            break;
                    }
                    break;
                case ActionType.ShuffleLibrary:
                    description += "shuffle library";
                    break;
                case ActionType.ReplenishLibrary:
                    description += "replenish library";
                    break;

                case ActionType.GainEvergreen:
                    // Protection gets a fixed explanation and Regeneration shows Count signed like
                    // the stats; other evergreens show just their lower-cased enum name.
                    if(action.EvergreenType == EvergreenType.Protection)
                    {
                        description += string.Format("gains {0} ({1})", action.EvergreenType.ToString().ToLower(), "can't be damaged, blocked or targeted by spells");
                    }
                    else if(action.EvergreenType == EvergreenType.Regeneration)
                    {
                        description += string.Format("gains {0} ({1})", action.EvergreenType.ToString().ToLower(), action.Count > 0 ? "+" + action.Count : action.Count.ToString());
                    }
                    else
                    {
                        description += string.Format("gains {0}", action.EvergreenType.ToString().ToLower());
                    }
                    break;
                case ActionType.PreventDamage:
                    // Count 1 reads as losing damage prevention; any other Count, including 0,
                    // reads as gaining it.
                    description += string.Format("{0} prevent damage", action.Count == 1 ? "lose" : "gain");
                    break;
                case ActionType.GainModifyDamage:
                    description += string.Format("gain modify next damage by : {0}", action.Count);
                    break;
                case ActionType.GainControl:

                    // Count 0 means control by you; any other value means the opponent.
                    description += string.Format("is controlled by {0}", action.Count == 0 ? "you" : "your opponent");
                    break;
                case ActionType.AssignDamageFromToughness:
                    description += "assigns damage equal to its toughness";
                    break;
                case ActionType.ModifyCost:
                    // ExtraBoolValue chooses between setting and reducing the cost; both branches
                    // read ActionFilter.ManaColorFilter directly, so it must be non-null.
                    if (action.ExtraBoolValue)
                    {
                        description += string.Format("have their cost set to {0} {1}", GetCountDescription(action, abilitySubject), GetCollection(action.ActionFilter.ManaColorFilter.ManaColors, true, action.ActionFilter.ManaColorFilter.Operator));
                    }
                    else
                    {
                        description += string.Format("have their cost reduced by {0} {1}", GetCountDescription(action, abilitySubject), GetCollection(action.ActionFilter.ManaColorFilter.ManaColors, true, action.ActionFilter.ManaColorFilter.Operator));
                    }
                    break;
                case ActionType.ConvertGem:
                case ActionType.ExploreGem:
                    var subject = string.Empty;
                    // The color subject is chosen in order: Planeswalker type, worded from
                    // TargetFilter's control type so TargetFilter must exist; Creature type,
                    // naming the target or the trigger card; then the filter's mana colors.
                    // Otherwise it stays empty.
                    if (action.ActionFilter.CardTypeFilter != null && action.ActionFilter.CardTypeFilter.CardTypes != null && action.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
                    {
                        if (action.TargetFilter.ControlType == ControlType.None)
                        {
                            subject = "the planeswalkers colors";
                        }
                        else if (action.TargetFilter.ControlType == ControlType.Control)
                        {
                            subject = "your planeswalker's colors";
                        }
                        else
                        {
                            subject = "your opponent planeswalker's colors";
                        }
                    }
                    else if (action.ActionFilter.CardTypeFilter != null && action.ActionFilter.CardTypeFilter.CardTypes != null && action.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Creature))
                    {
                        if (action.TargetType != TargetType.TriggerCard)
                        {
                            subject = "the target card colors";
                        }
                        else
                        {
                            subject = "the trigger card colors";
                        }
                    }
                    else if (action.ActionFilter.ManaColorFilter != null && action.ActionFilter.ManaColorFilter.ManaColors != null)
                    {
                        subject = GetCollection(action.ActionFilter.ManaColorFilter.ManaColors, true, action.ActionFilter.ManaColorFilter.Operator);
                    }

                    var rhs = GetCountDescription(action, abilitySubject);

                    // Gem targets get a plural passive sentence, Count 0 reads as a change to a
                    // different color, and any other count reads as converting N gems.
                    if (action.TargetType == TargetType.Gems)
                    {
                        description += string.Format("are converted to {0} {1} gems", rhs, subject);
                    }
                    else if (action.Count == 0)
                    {
                        bool changesColors = true;
                        if (changesColors)
                        {
                            description += string.Format("is converted to a different {0} gem color", subject);
                        } 
                        else
                        {
                            description += string.Format("is converted to a {0} gem color", subject);
                        }
                    }
                    else
                    {
                        description += string.Format("converts {0} gems to {1} gems", rhs, subject);  
                    }

                    if (action.ActionType == ActionType.ExploreGem)
                    {
                        // Add descriptions for Activate Effects
                        int iActivateValue = ExploreGemAction.GetConvertValue(1);
                        if (iActivateValue > 1)
                        {
                            description += string.Format(" {0} times", iActivateValue);
                        }
                        // Add descriptions for Support Effects
                        int iSupportValue = ExploreGemAction.GetReinforceValue(action.Count);
                        description += string.Format(", if does not match, gains +{0}/+{0}", iSupportValue);                        
                    }
                    break;
                case ActionType.GainSwap:
                    description += string.Format("{0} {1} swap", singular ? "gain" : "gain", GetCountDescription(action, abilitySubject));
                    break;
                case ActionType.DrainMana:
                    var manaColors = string.Empty;
                    var manaFiller = string.Empty;
                    // The loop condition re-checks the filter on every pass, so a missing color
                    // filter gives an empty list. Colors are joined with commas and a final "
                    // and", each with a leading space: A, B, C give " A, B and C".
                    for (int i = 0; action.ActionFilter.ManaColorFilter != null && action.ActionFilter.ManaColorFilter.ManaColors != null && i < action.ActionFilter.ManaColorFilter.ManaColors.Count; i++)
                    {
                        if (i > 0 && i < action.ActionFilter.ManaColorFilter.ManaColors.Count - 1)
                        {
                            manaColors += ",";
                        }
                        else if (i == action.ActionFilter.ManaColorFilter.ManaColors.Count - 1 && i > 0)
                        {
                            manaColors += " and";
                        }
                        manaColors += " " + action.ActionFilter.ManaColorFilter.ManaColors[i].ToString();
                    }

                    // GiveMana names the ability's card as the receiver of the drained mana.
                    if (action.ActionFilter.GemFilter != null && action.ActionFilter.GemFilter.GiveMana)
                    {
                        manaFiller = string.Format(" and {0} gets the drained mana", card == null ? "UNKNOWN" : card.Title);
                    }

                    description += string.Format("loses {0}{1} mana{2}", GetCountDescription(action, abilitySubject), manaColors, manaFiller);
                    break;
                case ActionType.LoseEvergreen:
                    description += string.Format("loses {0}", action.EvergreenType.ToString().ToLower());
                    break;
                case ActionType.LoseAllEvergreens:
                    description += string.Format("loses all evergreens");
                    break;
                case ActionType.GainReplacementTrigger:
                    var trigger = string.Empty;
                    switch (action.ReplacementTriggerType)
                    {
                        case ReplacementTriggerType.OnWouldActivate:
                            trigger = "activate gem";
                            break;
                        case ReplacementTriggerType.OnWouldAttack:
                            trigger = "attack";
                            break;
                        case ReplacementTriggerType.OnWouldBeginCombat:
                            trigger = "begin combat";
                            break;
                        case ReplacementTriggerType.OnWouldBlock:
                            trigger = "block";
                            break;
                        case ReplacementTriggerType.OnWouldBlocked:
                            trigger = "get blocked";
                            break;
                        case ReplacementTriggerType.OnWouldCastCard:
                            trigger = "cast a card";
                            break;
                        case ReplacementTriggerType.OnWouldDealAbilityDamage:
                            trigger = "deal ability damage";
                            break;
                        case ReplacementTriggerType.OnWouldDealCombatDamage:
                            trigger = "deal damage";
                            break;
                        case ReplacementTriggerType.OnWouldDie:
                            trigger = "die";
                            break;
                        case ReplacementTriggerType.OnWouldFetchCard:
                            trigger = "fetch a card";
                            break;
                        case ReplacementTriggerType.OnWouldDiscardCard:
                            trigger = "discard";
                            break;
                        case ReplacementTriggerType.OnWouldDrawCard:
                            trigger = "draw a card";
                            break;
                        case ReplacementTriggerType.OnWouldEndStep:
                            trigger = "begin end step";
                            break;
                        case ReplacementTriggerType.OnWouldEnterBattlefield:
                            trigger = "enter battlefield";
                            break;
                        case ReplacementTriggerType.OnWouldEnterGraveyard:
                            trigger = "enter graveyard";
                            break;
                        case ReplacementTriggerType.OnWouldGainLife:
                            trigger = "gain life";
                            break;
                        case ReplacementTriggerType.OnWouldMatch:
                            trigger = "match gems";
                            break;
                        case ReplacementTriggerType.OnWouldPreventDamage:
                            trigger = "prevent damage";
                            break;
                        case ReplacementTriggerType.OnWouldReinforce:
                            trigger = "get reinforced";
                            break;
                        case ReplacementTriggerType.OnWouldSacrificeCard:
                            trigger = "sacrifice card";
                            break;
                        case ReplacementTriggerType.OnWouldStatic:
                            trigger = "be in play";
                            break;
                        case ReplacementTriggerType.OnWouldTakeDamage:
                            trigger = "take damage";
                            break;
                        case ReplacementTriggerType.OnWouldUpKeep:
                            trigger = "begin upkeep";
                            break;
                        case ReplacementTriggerType.OnWouldEnterExile:
                            trigger = "enter exile";
                            break;
                        case ReplacementTriggerType.OnWouldPreEnterBattlefield:
                            trigger = "pre enter the battlefield";
                            break;
                        default:
                            trigger = "UNKNOWN";
                            break;
                    }

                    break;
                case ActionType.GainMana:
                    var manaColoring = string.Empty;
                    for (int i = 0; action.ActionFilter.ManaColorFilter != null && action.ActionFilter.ManaColorFilter.ManaColors != null && i < action.ActionFilter.ManaColorFilter.ManaColors.Count; i++)
                    {
                        if (i > 0 && i < action.ActionFilter.ManaColorFilter.ManaColors.Count - 1)
                        {
                            manaColoring += ",";
                        }
                        else if (i == action.ActionFilter.ManaColorFilter.ManaColors.Count - 1 && i > 0)
                        {
                            manaColoring += " and";
                        }
                        manaColoring += " " + action.ActionFilter.ManaColorFilter.ManaColors[i].ToString();
                    }
                    // Colors are joined as for DrainMana; ExtraBoolValue inserts "Spectacle "
                    // before "mana".
                    description += string.Format("gains {0}{1} {2}mana", GetCountDescription(action, abilitySubject), manaColoring, action.ExtraBoolValue ? "Spectacle " : string.Empty);
                    break;
                case ActionType.DisableCard:
                    // Count 1 means enabling, with ExtraBoolValue adding "disabled by this,"
                    // before it; any other count means disabling.
                    if (action.Count == 1)
                    {
                        if (action.ExtraBoolValue)
                        {
                            description += "disabled by this, will be enabled";
                        }
                        else
                        {
                            description += "will be enabled";
                        }
                    }
                    else
                    {
                        description += "will be disabled";
                    }
                    break;
                case ActionType.DestroyGem:
                    string manaString = string.Empty;
                    string PatternGemFilter = string.Empty;
                    string PatternDescription = string.Empty;
                    // Colors here are joined with " or", and a Non operator puts " non" before
                    // every color, so [A, B] gives " non A or non B".
                    for (int i = 0; action.ActionFilter.ManaColorFilter != null && action.ActionFilter.ManaColorFilter.ManaColors != null && i < action.ActionFilter.ManaColorFilter.ManaColors.Count; i++)
                    {
                        if (i > 0 && i < action.ActionFilter.ManaColorFilter.ManaColors.Count - 1)
                        {
                            manaString += ",";
                        }
                        else if (i == action.ActionFilter.ManaColorFilter.ManaColors.Count - 1 && i > 0)
                        {
                            manaString += " or";
                        }
                        if (action.ActionFilter.ManaColorFilter.Operator == BooleanOperator.Non)
                        {
                            manaString += " non";
                        }
                        manaString += " " + action.ActionFilter.ManaColorFilter.ManaColors[i].ToString();
                    }

                    // The pattern clause and the gem ability clause appear only with a GemFilter;
                    // "gem" versus "gems" follows Count, with 1 or less singular.
                    if (action.ActionFilter.GemFilter != null)
                    {
                        PatternGemFilter = GetGemsDescription(action.ActionFilter, action.Count > 1);
                        PatternDescription = string.Format("and will also destroy neighbor gems in a {0} pattern", action.ActionFilter.GemFilter.DestroyPattern.ToString());
                    }

                    description += string.Format("will destroy {0}{1} {2}{3} {4}", GetCountDescription(action, abilitySubject), manaString, action.Count <= 1 ? "gem" : "gems", PatternGemFilter, PatternDescription);
                    break;
                case ActionType.SpawnToken:
                    string tokenText = action.Count <= 1 ? "token" : "tokens";
                    // A ContextString selects the plain spawn wording; without one the text states
                    // how many are picked, using VariableCountMultiplier as that number.
                    if (!string.IsNullOrEmpty(action.ContextString))
                    {
                        description += string.Format("will spawn {0} {1}", GetCountDescription(action, abilitySubject), tokenText);
                    }
                    else
                    {
                        description += string.Format("will pick {0} to spawn in {1} {2}", action.VariableCountMultiplier, GetCountDescription(action, abilitySubject), tokenText);
                    }
                    break;
                case ActionType.GainAdditionalActionTrigger:
                    string triggerType = string.Empty;
                    switch (action.AdditionalTriggerType)
                    {
                        case AdditionalTriggerType.AdditionalAwaken:
                            triggerType = "awaken";
                            break;
                        case AdditionalTriggerType.AdditionalCreatureAttack:
                            triggerType = "attack";
                            break;
                        case AdditionalTriggerType.AdditionalBeginCombat:
                            triggerType = "begin combat";
                            break;
                        case AdditionalTriggerType.AdditionalCreatureBlock:
                            triggerType = "block";
                            break;
                        case AdditionalTriggerType.AdditionalCreatureBlocked:
                            triggerType = "get blocked";
                            break;
                        case AdditionalTriggerType.AdditionalCastCard:
                            triggerType = "cast a card";
                            break;
                        case AdditionalTriggerType.AdditionalDealAbilityDamage:
                            triggerType = "deal ability damage";
                            break;
                        case AdditionalTriggerType.AdditionalDealCombatDamage:
                            triggerType = "deal damage";
                            break;
                        case AdditionalTriggerType.AdditionalCreatureDie:
                            triggerType = "die";
                            break;
                        case AdditionalTriggerType.AdditionalDiscardCard:
                            triggerType = "discard";
                            break;
                        case AdditionalTriggerType.AdditionalDrawCard:
                            triggerType = "draw a card";
                            break;
                        case AdditionalTriggerType.AdditionalBeginEndStep:
                            triggerType = "begin end step";
                            break;
                        case AdditionalTriggerType.AdditionalEnterBattlefield:
                            triggerType = "enter battlefield";
                            break;
                        case AdditionalTriggerType.AdditionalEnterGraveyard:
                            triggerType = "enter graveyard";
                            break;
                        case AdditionalTriggerType.AdditionalGainLife:
                            triggerType = "gain life";
                            break;
                        case AdditionalTriggerType.AdditionalMatch:
                            triggerType = "match gems";
                            break;
                        case AdditionalTriggerType.AdditionalPreventDamage:
                            triggerType = "prevent damage";
                            break;
                        case AdditionalTriggerType.AdditionalReinforced:
                            triggerType = "get reinforced";
                            break; 
                        case AdditionalTriggerType.AdditionalSacrificeCard:
                            triggerType = "sacrifice card";
                            break;
                        case AdditionalTriggerType.AdditionalTakeDamage:
                            triggerType = "take damage";
                            break;
                        case AdditionalTriggerType.AdditionalBeginUpkeep:
                            triggerType = "begin upkeep";
                            break;
                        case AdditionalTriggerType.AdditionalCycle:
                            triggerType = "cycle";
                            break;
                        case AdditionalTriggerType.AdditionalSupportDestroyed:
                            triggerType = "destroy support";
                            break;
                        case AdditionalTriggerType.AdditionalCreatureAttackPost:
                            triggerType = "attack (Post)";
                            break;
                        default:
                            triggerType = "UNKNOWN";
                            break;
                    }

                    break;
                case ActionType.GainSupportShield:
                    var supportString = "gain +{0} shield";
                    // A literal positive Count shows "gain +N shield" and a negative one "lose N
                    // shield" with the sign removed by Mathf.Abs; Count 0 falls back to
                    // GetCountDescription, which shows a variable count or "0".
                    if (action.Count != 0)
                    {
                        if (action.Count < 0)
                        {
                            supportString = "lose {0} shield";
                            description += string.Format(supportString, Mathf.Abs(action.Count).ToString());
                        }
                        else
                            description += string.Format(supportString, action.Count.ToString());
                    }
                    else
                    {
                        description += string.Format(supportString, GetCountDescription(action, abilitySubject));
                    }
                    break;
                case ActionType.Transform:
                    description += "transforms";
                    break;
                case ActionType.Energize:
                    // ReverseEffect turns energizing into removing the Energized state.
                    if (action.ReverseEffect)
                    {
                        description += string.Format("removes Energized from {0} gems", GetCountDescription(action, abilitySubject));
                    }
                    else
                    {
                        description += string.Format("energizes {0} gems", GetCountDescription(action, abilitySubject));
                    }
                    break;
                case ActionType.GainPlaneswalkerMana:
                    var pwString = " Planeswalker";
                    description += string.Format("gains {0}{1} mana", GetCountDescription(action, abilitySubject), pwString);
                    break;
                case ActionType.ModifyMatchBonus:
                    description += "gain match bonus of " + GetCountDescription(action, abilitySubject);
                    // With random color selection, a non-positive AmountToSelect is shown as 1.
                    if(action.ActionFilter != null && action.ActionFilter.ManaColorFilter != null && action.ActionFilter.ManaColorFilter.SelectRandom){
                        int amountToSelect = action.ActionFilter.ManaColorFilter.AmountToSelect;
                        if(amountToSelect <=0){
                            amountToSelect=1;
                        }
                        description += " for " + amountToSelect + " of the selected colors";
                    }else{
                        description += " for the selected colors";
                    }
                    break;
                case ActionType.ReadChapter:
                    var amount = GetCountDescription(action, abilitySubject);
                    // The comparison is on text: only a literal Count of 0 produces "0", and a
                    // variable count starts with "X" so it never matches.
                    if (amount == "0")
                    {
                        description += "rereads the current chapter";
                    }
                    else
                    {
                        description += string.Format("reads {0} {1}", amount, singular ? "chapters" : "chapter");
                    }
                    break;
                case ActionType.LoseReinforcements:
                    var lostReinforcements = GetCountDescription(action, abilitySubject);
                    // A literal count of 999 is worded as losing all reinforcement.
                    if (lostReinforcements == "999")
                    {
                        description += "loses all reinforcement";
                    }
                    else
                    {
                        description += string.Format("loses {0} {1}", lostReinforcements, singular ? "reinforcements" : "reinforcement");
                    }
                    break;
                case ActionType.GainBanding:
                    // With a null SubTypeTargets list no verb phrase is written.
                    if(action.SubTypeTargets != null) {
                        description += string.Format("gains Banding: {0}",Solmevio.Utils.RenrenorArrayUtility.Join(", ",action.SubTypeTargets.ToArray()));
                    }
                    break;
                case ActionType.DoNothing:
                    if (action.ShowCastConfirmationPopup && action.TargetType == TargetType.AbilityController)
                    {
                        description += "are prompted to confirm cast";
                    }
                    else
                    {
                        description += "does nothing";
                    }
                    break;
                case ActionType.SpawnActivatedAbility:
                    // Ability names are listed from ActionFilter fields: a positive Power adds
                    // "Activated" and a positive ConvertedCost adds "Adapted"; with neither, the
                    // text is "Does nothing.".
                    var abilityIDs = new List<string>(2);
                    if (action.ActionFilter != null)
                    {
                        if (action.ActionFilter.Power != null && action.ActionFilter.Power.Value > 0)
                        {
                            abilityIDs.Add("Activated");
                        }
                        if (action.ActionFilter.ConvertedCost != null && action.ActionFilter.ConvertedCost.Value > 0)
                        {
                            abilityIDs.Add("Adapted");
                        }
                    }
                    if (abilityIDs.Count == 0)
                    {
                        description += "Does nothing.";
                    }
                    else
                    {
                        if (action.ReverseEffect)
                        {
                            description += "Despawns";
                            if (action.ForcedAction)
                            {
                                description += " and triggers";
                            }
                        }
                        else
                        {
                            description += "Spawns";
                        }
                        // amount is the variable declared in the ReadChapter section; switch
                        // sections share one declaration space, so it is reassigned here. A
                        // literal 0 is shown as "All".
                        amount = GetCountDescription(action, abilitySubject);
                        if (amount == "0")
                        {
                            amount = "All";
                        }
                        description += string.Format(" {0} {1} abilities", amount, string.Join(", ", abilityIDs.ToArray()));
                    }
                    break;
                case ActionType.SelectOption:
                    string prompt1 = "Option 1";
                    string prompt2 = "Option 2";
                    // Prompts come from ContextData entries 1 and 2; any exception while reading
                    // them, such as from a short or null list, is swallowed and the "Option"
                    // defaults remain.
                    try
                    {
                        prompt1 = Lorrorio.Localization.Localization.GetString(action.ContextData[1].ContextString);
                        prompt2 = Lorrorio.Localization.Localization.GetString(action.ContextData[2].ContextString);
                    }
                    catch { }
                    description += string.Format("is prompted to select between \"{0}\" and \"{1}\"", prompt1, prompt2);
                    break;
                case ActionType.SpawnVFX:
                    string text = action.ContextString;
                    description += string.Format("spawns the \"{0}\" VFX", text);
                    break;
                case ActionType.ConsumeAbilityCharge:
                    string consume;
                    // ExtraBoolValue makes this a gain; otherwise ForcedAction consumes all
                    // charges instead of the counted amount.
                    if (action.ExtraBoolValue)
                    {
                        consume = "gain " + GetCountDescription(action, abilitySubject);
                    }
                    else
                    {
                        consume = "consume";
                        if (action.ForcedAction)
                        {
                            consume += " all";
                        }
                        else
                        {
                            consume += " " + GetCountDescription(action, abilitySubject);
                        }
                    }
                    description += string.Format("{0} Ability Charge", consume);
                    break;
                case ActionType.FightCreature:
                    string opposing;
                    // A non-negative Count names the opposing first or last N creatures, chosen by
                    // ExtraBoolValue; a negative Count gives the fixed "Last Select One" wording.
                    if (action.Count >= 0)
                    {
                        opposing = string.Format("opposing {0} {1}", action.ExtraBoolValue ? "last" : "first", GetCountDescription(action, abilitySubject));
                    }
                    else
                    {
                        opposing = "Last Select One";
                    }
                    description += string.Format("fights the {0} creatures", opposing);
                    break;
                case ActionType.BounceCard:
                    description += "is returned to it's current owner";
                    break;
                case ActionType.GainProtection:
                    // GainProtection and GainDevotion read ActionFilter.ManaColorFilter directly
                    // and list its colors with RenrenorArrayUtility.Join.
                    var colours = action.ActionFilter.ManaColorFilter.ManaColors;
                    description += string.Format("Gains protection to {0} Color", RenrenorArrayUtility.Join(", ", colours.ToArray()));
                    break;
                case ActionType.GainDevotion:
                    var manaColours = action.ActionFilter.ManaColorFilter.ManaColors;
                    var countString = GetCountDescription(action, abilitySubject);
                    description += string.Format("Gains {0} devotion to {1} Color", countString, RenrenorArrayUtility.Join(", ", manaColours.ToArray()));
                    break;
                case ActionType.GainExperienceCounter:
                    var countTxt = GetCountDescription(action, abilitySubject);
                    description += string.Format("Gains {0} experience counter", countTxt);
                    break;
                case ActionType.TransferEvergreen:
                    description += "transfer its evergreen to target";
                    break;
                default:
                    // Action types without a case are marked with " UNKNOWN_ACTION".
                    description += " UNKNOWN_ACTION";
                    break;
            }

            // The duration suffix follows the verb phrase for every action type that reaches this
            // point.
            if (action.DurationType == DurationType.UntilEndOfTurn)
            {
                description += " until end of turn";
            }
            else if (action.DurationType == DurationType.UntilBeginningOfTurn)
            {
                description += " until the beginning of your next turn";
            }
            else if (action.DurationType == DurationType.OnlyThisAbility)
            {
                description += " until this ability ends";
            }

            // DestroyGem is left out of the control suffix; for other actions the ActionFilter's
            // control type adds the source restriction.
            if (action.ActionFilter != null && action.ActionType != ActionType.DestroyGem)
            {
                if (action.ActionFilter.ControlType == ControlType.Control)
                {
                    description += " from sources you control";
                }
                else if (action.ActionFilter.ControlType == ControlType.DontControl)
                {
                    description += " from sources you don't control";
                }
            }

            return description;
        }

        private static string GetAbilityDescription(CardData cardData, AbilityData ability)
        {
            // AbilityRunner supplies the lead-in text for the ability; when it is non-empty, one
            // space separates it from the actions.
            string description = AbilityRunner.GetDescription(cardData, ability);
            if (description != string.Empty)
            {
                description += " ";
            }

            List<string> actionList = new List<string>();

            if (ability.Actions != null)
            {
                for (int i = 0; i < ability.Actions.Count; ++i)
                {
                    // Each non-chained action opens a group with its own subject from
                    // AbilityRunner.GetSubject.
                    string abilitySubject = AbilityRunner.GetSubject(cardData, ability, ability.Actions[i]);
                    List<string> subActions = new List<string>();
                    subActions.Add(GetActionDescription(cardData, ability.Actions[i], abilitySubject));

                    // Following actions whose TargetType is Chain are pulled into the same group
                    // by advancing i and reuse the leader's abilitySubject. Chain has no subject
                    // case, so these read as bare verb phrases.
                    for (; i + 1 < ability.Actions.Count && ability.Actions[i + 1].TargetType == TargetType.Chain; ++i)
                    {
                        subActions.Add(GetActionDescription(cardData, ability.Actions[i + 1], abilitySubject));
                    }

                    // GetCollectionString gets the default ", " separator, which is not null, so
                    // the actions in a group are joined by commas with no " and" before the last
                    // one.
                    actionList.Add(GetCollectionString(subActions, false, BooleanOperator.And, false));
                }
            }

            string separator = ", ";
            // SequenceStopsOnSucess groups are linked as fallbacks: groups A and B read "A, if
            // can't, then B".
            if (ability.ExecutionType == ActionExecutionType.SequenceStopsOnSucess)
            {
                separator = ", if can't, then ";
            }

            description += GetCollectionString(actionList, false, BooleanOperator.And, false, separator);
            // A positive per-turn limit appends ", up to N times per turn".
            if (ability.PerTurnActivateLimit > 0)
            {
                description += string.Format(", up to {0} times per turn", ability.PerTurnActivateLimit);
            }
            // Non-empty text gets a capital first letter and ends with ".\n" unless it already
            // ends in a newline; empty text stays empty and adds nothing to GetDescription.
            if (!string.IsNullOrEmpty(description))
            {
                description = UppercaseFirstLetter(description);
                if (description[description.Length - 1] != '\n')
                {
                    description += ".\n";
                }
            }

            return description;
        }

        private static string GetAdvancedCountDescription(VariableCountData variableCountData, string abilitySubject = "UNKNOWN")
        {
            // The expression is wrapped in parentheses. ValidMatches and AttackDamage are complete
            // on their own; other types combine a target phrase with the measured stat. Example:
            // AbilityCard and Power with UseBaseStats give "(source base power)", and a Multiplier
            // of 2 adds " * 2".
            string countExpression = "(";
            if (variableCountData.VariableCountType == VariableCountType.ValidMatches)
            {
                countExpression += "valid matches";
            }
            else if (variableCountData.VariableCountType == VariableCountType.AttackDamage)
            {
                countExpression += "attack damage";
            }
            else
            {

                switch (variableCountData.TargetType)
                {
                    case VariableCountTargetType.AbilityCard:
                        countExpression += "source ";
                        break;
                    case VariableCountTargetType.AbilityController:
                        countExpression += "your ";
                        break;
                    case VariableCountTargetType.Opponent:
                        countExpression += "opponent's planeswalker's ";
                        break;
                    case VariableCountTargetType.TriggerCard:
                        countExpression += string.Format("{0} ", abilitySubject);
                        break;
                    case VariableCountTargetType.TriggerController:
                        countExpression += string.Format("{0}'s controller ", abilitySubject);
                        break;
                    case VariableCountTargetType.Each:
                        countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, "all", "card"));
                        break;
                    case VariableCountTargetType.Other:
                        countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, "other", "card"));
                        break;
                    case VariableCountTargetType.ContextCard:
                        countExpression += string.Format("{0} ", abilitySubject);
                        break;

                    case VariableCountTargetType.FirstCount:
                        if (variableCountData.FilterData != null && variableCountData.FilterData.VariableCount != ActionVariableCount.None)
                        {
                            string measure = string.Format("first {0}", variableCountData.FilterData.VariableCount.ToString());

                            if (variableCountData.FilterData.VariableCountMultiplier > 1)
                            {
                                measure += " * " + variableCountData.FilterData.VariableCountMultiplier;
                            }
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, measure, "card"));
                        }
                        else if (variableCountData.FilterData != null && variableCountData.FilterData.Count != null && variableCountData.FilterData.Count.Value > 1)
                        {
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, string.Format("first {0}", variableCountData.FilterData.Count.Value), "card"));
                        }
                        else
                        {
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, "first", "card"));
                        }
                        break;
                    case VariableCountTargetType.LastCount:
                        if (variableCountData.FilterData != null && variableCountData.FilterData.VariableCount != ActionVariableCount.None)
                        {
                            string measure = string.Format("last {0}", variableCountData.FilterData.VariableCount.ToString());

                            if (variableCountData.FilterData.VariableCountMultiplier > 1)
                            {
                                measure += " * " + variableCountData.FilterData.VariableCountMultiplier;
                            }
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, measure, "card"));
                        }
                        else if (variableCountData.FilterData != null && variableCountData.FilterData.Count != null && variableCountData.FilterData.Count.Value > 1)
                        {
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, string.Format("last {0}", variableCountData.FilterData.Count.Value), "card"));
                        }
                        else
                        {
                            countExpression += string.Format("{0} ", GetSubject(variableCountData.FilterData, "last", "card"));
                        }

                        break;
                    case VariableCountTargetType.Gems:
                        if (variableCountData.FilterData != null)
                        {
                            if (variableCountData.FilterData.CardTypeFilter != null && variableCountData.FilterData.CardTypeFilter.CardTypes != null && variableCountData.FilterData.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
                            {
                                var subject = string.Empty;
                                // Gem counts name planeswalker colors from the filter's control
                                // type, as the Gems target does in GetActionDescription.
                                if (variableCountData.FilterData.ControlType == ControlType.None)
                                {
                                    subject = "planeswalkers'";
                                }
                                else if (variableCountData.FilterData.ControlType == ControlType.Control)
                                {
                                    subject = "your planeswalker's";
                                }
                                else
                                {
                                    subject = "opponent planeswalker's";
                                }
                                countExpression += string.Format("{0} colors gems{1} ", subject, GetGemsDescription(variableCountData.FilterData, true));
                            }
                            else if (variableCountData.FilterData.ManaColorFilter != null && variableCountData.FilterData.ManaColorFilter.ManaColors != null)
                            {
                                countExpression += string.Format("{0} gems{1} ", GetCollection(variableCountData.FilterData.ManaColorFilter.ManaColors, true, variableCountData.FilterData.ManaColorFilter.Operator), GetGemsDescription(variableCountData.FilterData, true));
                            }
                        }
                        break;
                    case VariableCountTargetType.Target:
                        // Target and TargetGroup use fixed possessive words and take no subject
                        // text from a filter.
                        countExpression += "target's ";
                        break;
                    case VariableCountTargetType.TargetGroup:
                        countExpression += "target group's ";
                        break;
                    case VariableCountTargetType.DualFilterCount:
                        // DualFilterCount reads the extra filter "from the" main filter, and
                        // AdditiveFilterCount joins them with "and"; both sides come from
                        // GetVariableCountFilter.
                        countExpression += GetVariableCountFilter(variableCountData.FilterDataExtra);
                        countExpression += "from the ";
                        countExpression += GetVariableCountFilter(variableCountData.FilterData);
                        break;
                    case VariableCountTargetType.AdditiveFilterCount:
                        countExpression += GetVariableCountFilter(variableCountData.FilterDataExtra);
                        countExpression += "and ";
                        countExpression += GetVariableCountFilter(variableCountData.FilterData);
                        break;
                    default:
                        break;
                }

                // The measure is appended after the target phrase; count types without a case add
                // nothing here.
                switch (variableCountData.VariableCountType)
                {
                    case VariableCountType.ConvergeColors:
                        countExpression += "converge colors";
                        break;
                    case VariableCountType.Count:
                        countExpression += "count";
                        break;
                    case VariableCountType.DamageTaken:
                        countExpression += "damage taken";
                        break;
                    case VariableCountType.Power:
                        // For power, UseBaseStats adds "base "; for toughness, UseBaseStats and
                        // UseReinforceStats each add their own prefix.
                        if (variableCountData.UseBaseStats)
                        {
                            countExpression += "base ";
                        }
                        countExpression += "power";
                        break;
                    case VariableCountType.Toughness:
                        if (variableCountData.UseBaseStats)
                        {
                            countExpression += "base ";
                        }

                        if (variableCountData.UseReinforceStats)
                        {
                            countExpression += "base reinforce ";
                        }
                        countExpression += "toughness";
                        break;
                }
            }

            countExpression += ")";

            // A multiplier of 1 is omitted; any other value, including 0 or a negative, is shown.
            if (variableCountData.Multiplier != 1)
            {
                countExpression += string.Format(" * {0}", variableCountData.Multiplier);
            }

            return countExpression;
        }

        static string GetVariableCountFilter(FilterData pFilter)
        {
            // Picks an identifier the way FirstCount does: a variable count gives "Count of
            // <name>", a literal count above 1 gives "first N", and anything else uses "amount of
            // "; a null filter reaches that last branch, where GetSubject returns "a card".
            string sResult = string.Empty;
            if (pFilter != null && pFilter.VariableCount != ActionVariableCount.None)
            {
                string measure = string.Format("Count of {0}", pFilter.VariableCount.ToString());

                if (pFilter.VariableCountMultiplier > 1)
                {
                    measure += " * " + pFilter.VariableCountMultiplier;
                }
                sResult += string.Format("{0} ", GetSubject(pFilter, measure, "card"));
            }
            else if (pFilter != null && pFilter.Count != null && pFilter.Count.Value > 1)
            {
                sResult += string.Format("{0} ", GetSubject(pFilter, string.Format("first {0}", pFilter.Count.Value), "card"));
            }
            else
            {
                sResult += string.Format("{0} ", GetSubject(pFilter, "amount of ", "card"));
            }

            return sResult;
        }

        private static string GetCountDescription(ActionData action, string abilitySubject = "UNKNOWN")
        {
            // Priority: the detailed VariableCountData, then the VariableCount enum, then the
            // literal Count.
            if (action.VariableCountData != null && action.VariableCountData.VariableCountType != VariableCountType.None)
            {
                return "X " + GetAdvancedCountDescription(action.VariableCountData, abilitySubject);
            }
            else if (action.VariableCount != ActionVariableCount.None)
            {
                var variableString = "X";
                switch (action.VariableCount)
                {
                    case ActionVariableCount.CreatureBattlefieldCount:
                        variableString = "X (creature on the battlefield)";
                        break;
                    case ActionVariableCount.CreatureGraveyardCount:
                        variableString = "X (creature in the graveyard)";
                        break;
                    case ActionVariableCount.CreaturePower:
                        variableString = "X (creature power)";
                        break;
                    case ActionVariableCount.CreatureToughness:
                        variableString = "X (creature toughness)";
                        break;
                    case ActionVariableCount.CreatureDamageTaken:
                        variableString = "X (damage taken)";
                        break;
                    case ActionVariableCount.ConvergeColorCount:
                        variableString = "X (converge color count)";
                        break;
                    case ActionVariableCount.ValidMatchesCount:
                        variableString = "X (amount of valid matches)";
                        break;
                    default:
                        variableString = "X";
                   break;
                }
                // Any non-zero multiplier, including 1, is written out: CreaturePower with
                // multiplier 2 gives "X (creature power) multiplied by 2".
                if (action.VariableCountMultiplier != 0)
                {
                    variableString += string.Format(" multiplied by {0}", action.VariableCountMultiplier);
                }
                return variableString;
            }
            else
            {
                // A literal count is printed as is, so 0 and negatives appear unchanged.
                return action.Count.ToString();
            }
        }

        /// <summary>
        /// Converts each item with its parameterless ToString, such as an enum's name, and joins
        /// them with GetCollectionString's default ", " separator; null or empty lists give an
        /// empty string.
        /// </summary>
        public static string GetCollection<T>(List<T> collection, bool toLower = true, BooleanOperator condition = BooleanOperator.Or, bool plural = false) where T : IFormattable
        {
            if (collection == null || collection.Count <= 0)
            {
                return string.Empty;
            }

            List<string> stringCollection = new List<string>();
            for (int i = 0; i < collection.Count; ++i)
            {
                stringCollection.Add(collection[i].ToString());
            }

            return GetCollectionString(stringCollection, toLower, condition, plural);
        }

        public static string GetCollectionString(List<string> collection, bool toLower = true, BooleanOperator condition = BooleanOperator.Or, bool plural = false, string sSeparator = ", ")
        {
            // A null separator falls back to ", " for middle items and also switches And lists to
            // " and " before the last item; any non-null separator, the default included, is used
            // there instead.
            string separator = sSeparator;
            if(sSeparator == null)
            {
                separator = ", ";
            }
            if (collection == null || collection.Count <= 0)
            {
                return string.Empty;
            }

            StringBuilder combinedString = new StringBuilder(string.Empty);
            for (int i = 0; i < collection.Count; ++i)
            {
                // Joining by position: middle items get the separator, the last item gets the
                // operator's connector, and with Non the first item gets "non ". Examples: Or with
                // [A, B, C] and toLower gives "a, b or c"; Non with [A, B] gives "non a, non b".
                if (i > 0 && i < collection.Count - 1)
                {
                    combinedString.Append(separator);
                }
                else if (i > 0 && i == collection.Count - 1)
                {
                    switch (condition)
                    {
                        case BooleanOperator.Or:
                            combinedString.Append(" or ");
                            break;
                        case BooleanOperator.And:
                            if (sSeparator != null)
                            {
                                combinedString.Append(separator);
                            }
                            else
                            {
                                combinedString.Append(" and ");
                            }
                            break;
                        case BooleanOperator.Non:
                            combinedString.Append(", non ");
                            break;
                    }
                }
                else if (condition == BooleanOperator.Non)
                {
                    combinedString.Append("non ");
                }

                if (toLower)
                {
                    combinedString.Append(collection[i].ToLower());
                }
                else
                {
                    combinedString.Append(collection[i]);
                }

                // plural appends "s" to every item, e.g. "creatures or artifacts".
                if (plural)
                {
                    combinedString.Append("s");
                }
            }

            return combinedString.ToString();
        }

        public static string UppercaseFirstLetter(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Upper-cases only the first character, with char.ToUpper under the current culture;
            // null or empty input gives an empty string.
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        public static string GetGemsDescription(FilterData filter, bool plural)
        {
            var abilityText = string.Empty;
            // Gem ability types become a clause with a leading and trailing comma: plural,
            // [Activate, Support], And and Control give ", that are also Activate and Support gems
            // you control,". With no gem ability types the result is empty; the filter itself must
            // be non-null.
            if (filter.GemFilter != null && filter.GemFilter.GemAbilityTypes != null && filter.GemFilter.GemAbilityTypes.Count > 0)
            {
                abilityText += string.Format(", that {0} also", plural ? "are" : "is");
                for (int j = 0; j < filter.GemFilter.GemAbilityTypes.Count; j++)
                {
                    if (j > 0 && j < filter.GemFilter.GemAbilityTypes.Count - 1)
                    {
                        abilityText += ",";
                    }
                    else if (j == filter.GemFilter.GemAbilityTypes.Count - 1 && j > 0)
                    {
                        if (filter.GemFilter.Operator == BooleanOperator.And)
                        {
                            abilityText += " and";
                        }
                        else
                        {
                            abilityText += " or";
                        }
                    }
                    // A Non operator puts " non" before every ability type.
                    if (filter.GemFilter.Operator == BooleanOperator.Non)
                    {
                        abilityText += " non";
                    }
                    abilityText += " " + filter.GemFilter.GemAbilityTypes[j].ToString();
                }

                
                string text = string.Empty;
                // Control wording is added only when Activate or Support is among the types.
                if (filter.GemFilter.GemAbilityTypes.Contains(GemAbilityType.Activate) || filter.GemFilter.GemAbilityTypes.Contains(GemAbilityType.Support))
                {
                    if (filter.ControlType == ControlType.Control)
                    {
                        text = " you control";
                    }
                    else if (filter.ControlType == ControlType.DontControl)
                    {
                        text = " you don't control";
                    }
                }

                abilityText += string.Format(" {0}{1},", plural ? "gems" : "gem", text);
                
            }
            return abilityText;
        }

        public static string DecimalToRomanNumber(int iNumber)
        {
            int num = iNumber; //Decimal number to be converted to Roman number
            // Values below 0 or above 3999 throw ArgumentOutOfRangeException; 0 returns an empty
            // string, which also ends the recursion.
            if (num < 0 || num > 3999)
            {
                throw new ArgumentOutOfRangeException("insert value betwheen 1 and 3999");
            }

            //Convert to Roman numeral
            if (num < 1)
            {
                return string.Empty;
            }
            else if (num >= 1000)
            {
                // Each step emits the largest symbol or subtractive pair that fits and recurses on
                // the rest: 1994 gives M, then CM for 994, XC for 94 and IV for 4, so "MCMXCIV".
                return "M" + DecimalToRomanNumber(num - 1000);
            }
            else if (num >= 900)
            {
                return "CM" + DecimalToRomanNumber(num - 900); //900 in decimal is CM(1000 - 100) in Roman numeral
            }
            else if (num >= 500)
            {
                return "D" + DecimalToRomanNumber(num - 500);
            }
            else if (num >= 400)
            {
                return "CD" + DecimalToRomanNumber(num - 400);
            }
            else if (num >= 100)
            {
                return "C" + DecimalToRomanNumber(num - 100);
            }
            else if (num >= 90)
            {
                return "XC" + DecimalToRomanNumber(num - 90);
            }
            else if (num >= 50)
            {
                return "L" + DecimalToRomanNumber(num - 50);
            }
            else if (num >= 40)
            {
                return "XL" + DecimalToRomanNumber(num - 40);
            }
            else if (num >= 10)
            {
                return "X" + DecimalToRomanNumber(num - 10);
            }
            else if (num >= 9)
            {
                return "IX" + DecimalToRomanNumber(num - 9);
            }
            else if (num >= 5)
            {
                return "V" + DecimalToRomanNumber(num - 5);
            }
            else if (num >= 4)
            {
                return "IV" + DecimalToRomanNumber(num - 4);
            }
            else if (num >= 1)
            {
                return "I" + DecimalToRomanNumber(num - 1);
            }
            throw new ArgumentOutOfRangeException("something bad happened");
        }

        public static string DecimalArrayToRomanNumber(string sSeparator, params int[] vNumbers)
        {
            // Converts each number and joins the results with sSeparator, so [2, 3] with "," gives
            // "II,III"; an empty array gives an empty string, and any out-of-range number throws.
            string[] vRomanNumbers = new string[vNumbers.Length];
            for (int i = 0; i < vNumbers.Length; i++)
            {
                vRomanNumbers[i] = DecimalToRomanNumber(vNumbers[i]);
            }
            return string.Join(sSeparator, vRomanNumbers);
        }

        public static string GetEvergreenDisplay(EvergreenType eEvergreenType)
        {
            // The display name is looked up under "CardAbilities_<enum name>_Title".
            string sEvergreenTypeKey = string.Format("CardAbilities_{0}_Title", eEvergreenType);
            return Lorrorio.Localization.Localization.GetString(sEvergreenTypeKey);
        }

        #endregion // Methods

        #region TextData
        /// <summary>
        /// One section of a split description: its kind, its text and, for saga sections, the
        /// chapter numbers it covers. The debugger shows the DebuggerDisplay string.
        /// </summary>
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TextData
        {
            /// <summary>
            /// Stays at its zero value, Default, when the string constructor is used.
            /// </summary>
            TextType m_eType;
            string m_sText;
            /// <summary>
            /// Set only for saga sections, whose tag lists the chapters; null otherwise.
            /// </summary>
            int[] m_vSagaValue;

            public TextData()
            {
                // The parameterless constructor is used for the saga base section.
                m_eType = TextType.Default;
            }
            public TextData(TextType eTextType)
            {
                m_eType = eTextType;
            }
            /// <summary>
            /// Unlike SetText, this constructor stores the text untrimmed.
            /// </summary>
            public TextData(string sText)
            {
                m_sText = sText;
            }

            public TextType GetTextType()
            {
                return m_eType;
            }
            public void SetText(string sText)
            {
                // Trims surrounding whitespace, so text cut out between tags loses the spacing
                // around it; a null argument throws.
                m_sText = sText.Trim();
            }
            public string GetText()
            {
                return m_sText;
            }
            public void SetSagaValue(int[] vSagaValue)
            {
                m_vSagaValue = vSagaValue;
            }
            public int[] GetSagaValue()
            {
                return m_vSagaValue;
            }
            public bool HasSaga(int iValue)
            {
                // A linear search over the chapter list; false when no list was set, as for base,
                // Vanguard and Enchanted sections.
                bool bRet = false;
                if (m_vSagaValue != null)
                {
                    foreach (int i in m_vSagaValue)
                    {
                        if (iValue == i)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
                return bRet;
            }

            public string DebuggerDisplay
            {
                get
                {
                    // Shows text such as "(Saga) <text>", or just the text for Default sections.
                    return string.Format("{1}{0}", m_sText, m_eType == TextType.Default ? string.Empty : "(" + m_eType.ToString() + ") ");
                }
            }
        }
        #endregion //TextData

        //Add new flags to the end
        public enum TextType
        {
            /// <summary>
            /// Default is 0, so it never tests as set in a bitwise check.
            /// </summary>
            Default = 0,
            Saga = 1 << 0,
            AbilityPassive = 1 << 1,
            AbilityNeutral = 1 << 2,
            AbilityMinus = 1 << 3,
            AbilityPlus = 1 << 4,
            Enchanted = 1 << 5,

            /// <summary>
            /// Values are distinct bits so they can be combined: VanguardAbility is 4 | 8 | 16 = 28
            /// and leaves out AbilityPassive, so AbilityMinus &amp; VanguardAbility is nonzero
            /// while AbilityPassive &amp; VanguardAbility is 0.
            /// </summary>
            VanguardAbility = AbilityPlus | AbilityMinus | AbilityNeutral,
        }
    }
}
