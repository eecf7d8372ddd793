using Lorrorio.Localization;
using MTGPQ.Effects;
using MTGPQ.Model;
using System.Collections.Generic;

namespace MTGPQ.View {

    public class UGUIEvergreenMutatedView : UGUIEvergreenIconView {
        public override void ShowDescription(bool show) {
            var effect = m_pCard.GetEffect<MutatedEvergreen>();
            string titleText = Localization.GetString(LocalizationPrefix + ("_Title"));
            string keywordText = Localization.GetString(LocalizationPrefix + ("_Text"));

            // Capacity matches the mutation count, one quoted description per mutation card.
            List<string> descriptionList = new List<string>(effect.GetMutationCount());

            foreach (var card in effect.GetMutationCardsEnumerator()) {
                string rawCardText = DescriptionGenerator.GetDescriptionLocalized(card);
                descriptionList.Add("\"" + rawCardText + "\"");
            }

            // Descriptions are joined by newlines into the keyword text's {0} placeholder.
            keywordText = string.Format(keywordText, string.Join("\n", descriptionList.ToArray()));

            ShowHintPopup(titleText, keywordText);
        }
    }

}
