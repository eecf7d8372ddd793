/*
 * Shows a cancel-subscription confirmation popup by storing its layout and button labels on the
 * main menu dispatcher, then raising that dispatcher's generic popup event.
 */
using MTGPQ.Events;
using Lorrorio.Localization;
using UnityEngine;

public class OpenCancelSubscriptionPopup : MonoBehaviour
{
    [SerializeField] private MainMenuEventDispatcher m_pMainMenuEventDispatcher;

    public void DisplayPopup()
    {

        m_pMainMenuEventDispatcher.Parameter = new GenericPopupParameters
        {
            Layout = "CancelSubscriptionConfirmationPopup",
            Button0 = Localization.GetString("General_Close"),
            Button1 = Localization.GetString("General_YesButton"),
            OnConfirm = () =>
            { 
                Debug.Log("Confirm");
            },
        };
        // Parameter is assigned first, so it already holds these popup settings when the event is
        // raised.
        m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
    }
}
