/*
 * Shows an information popup with a title and description taken from localization keys set in the
 * Inspector, plus a help-center button. As in the cancel popup, the settings go onto the
 * dispatcher's Parameter before the generic popup event is raised.
 */
using MTGPQ.Events;
using Lorrorio.Localization;
using UnityEngine;
using MTGPQ.Service;
using Lorrorio.Core;
using MTGPQ;

public class OpenSubscriptionInfo : MonoBehaviour
{
    /// <summary>
    /// Key strings are resolved through Localization each time DisplayPopup runs, not when the
    /// component loads.
    /// </summary>
    [SerializeField] private string m_sTitleKey;
    [SerializeField] private string m_sDescriptionKey;
    [SerializeField] private MainMenuEventDispatcher m_pMainMenuEventDispatcher;

    public void DisplayPopup()
    {
        m_pMainMenuEventDispatcher.Parameter = new GenericPopupParameters
        { 
            Layout = "ConfirmInfoPopup",
            Title = Localization.GetString(m_sTitleKey),
            Desc = Localization.GetString(m_sDescriptionKey),
            Button0 = Localization.GetString("Settings_HelpCenter"),
            OnConfirm = () =>
            {
                // Confirming opens a single ticket through the HelpshiftkManager singleton, using
                // the VIP ticket constant.
                SingletonBehaviour<HelpshiftkManager>.Instance.OpenSingleTicket(Constants.kHelpshiftVIPTicket);
            },
        };
        m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);

    }
}
