/*
 * Opens a generic info popup from two serialized localization keys. It logs a quick-link
 * navigation, fills a GenericPopupParameters with the localized title, description and help-center
 * button text, stores it on the main-menu dispatcher, then fires the display event.
 */
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Events;
using MTGPQ.Service;
using UnityEngine;

public class OpenPlayerInfoPopup : MonoBehaviour
{
    [SerializeField]
    private string m_sTitleKey;
    [SerializeField]
    private string m_sDescriptionKey;
    [SerializeField]
    private MainMenuEventDispatcher m_pMainMenuEventDispatcher;

    public void DisplayPopup()
    {
        SingletonBehaviour<MixpanelManager>.Instance.TrackNavigateMenu("ProfileInfoPopupState","PlayerProfileState", MixpanelManager.NavigationMethod.QuickLink);
        // The parameters are set before TriggerEvent below because the popup's content is passed
        // through this dispatcher field, not through the event call.
        m_pMainMenuEventDispatcher.Parameter = new GenericPopupParameters
        {
            Layout = "ConfirmInfoPopup",
            Title = Lorrorio.Localization.Localization.GetString(m_sTitleKey),
            Desc = Lorrorio.Localization.Localization.GetString(m_sDescriptionKey),
            Button0 = Lorrorio.Localization.Localization.GetString("Settings_HelpCenter"),

            OnConfirm = () =>
            {
              // Confirming opens a Helpshift ticket using the player-profile ticket constant.
              SingletonBehaviour<HelpshiftkManager>.Instance.OpenSingleTicket(Constants.kHelpshiftPlayerProfileTicket);
            }
        };
      
        m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
    }
}
