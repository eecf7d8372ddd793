/*
 * Builds the hint popup for a card's enchanted keyword. It lists one quoted description in
 * enchanted form for each distinct source card, inserts the list into the localized keyword text
 * and shows it through the inherited hint popup.
 */
using Lorrorio.Localization;
using MTGPQ.Effects;
using MTGPQ.Model;
using System.Collections.Generic;
using System.Linq;

namespace MTGPQ.View {

    public class UGUIEvergreenEnchantedView : UGUIEvergreenIconView {
        public override void ShowDescription(bool show) {
            var enchantedEvergreenArr = m_pCard.GetComponents<EnchantedEvergreen>();
            string titleText = Localization.GetString(LocalizationPrefix + ("_Title"));
            string keywordText = Localization.GetString(LocalizationPrefix + ("_Text"));

            HashSet<string> hashedDescription = new HashSet<string>();
            HashSet<Card> sourceCards = new HashSet<Card>();
            // Components with no source card are skipped, and so is a source card already seen, so
            // a card enchanted twice by the same source lists that source once.
            foreach (var enchantedEvergreen in enchantedEvergreenArr) {
                if (enchantedEvergreen.SourceCard == null) {
                    continue;
                }
                if(sourceCards.Add(enchantedEvergreen.SourceCard) == false) {
                    continue;
                }

                string rawCardText;
                if (enchantedEvergreen.SourceCard != null) {
                    rawCardText = DescriptionGenerator.GetDescriptionLocalized(enchantedEvergreen.SourceCard);
                }
                else if(enchantedEvergreen.GetSourceAbility() != null) {
                    rawCardText = Localization.GetString(enchantedEvergreen.GetSourceAbility().DescriptionKey);
                }
                else {
                    rawCardText = "Unsupported";
                }
                string enchnatedCardText = DescriptionGenerator.GetDescriptionEnchanted(rawCardText);
                // Because this is a hash set, two different sources with identical text also
                // produce a single line.
                hashedDescription.Add("\"" + enchnatedCardText + "\"");
            }

            // The localized text is a format string whose {0} receives the descriptions, one per
            // line. When no sources are found it receives an empty string.
            keywordText = string.Format(keywordText, string.Join("\n", hashedDescription.ToArray()));

            ShowHintPopup(titleText, keywordText);
        }
    }

}
