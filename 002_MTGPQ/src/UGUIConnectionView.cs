/*
 * A connection problem panel. ShowError and ShowWaiting set the message and show the panel, and
 * the OK button is clickable only when the caller allows it. Clicking OK sends a Retry event
 * through the assigned dispatcher.
 */
using UnityEngine;
using UnityEngine.UI;

using MTGPQ.Events;
using Lorrorio;

public class UGUIConnectionView : MonoBehaviour
{
    [SerializeField] private Text errorText = null;
    [SerializeField] private Button okButton = null;

    [SerializeField] private ConnectionErrorEventDispatcher _connectionErrorEventDispatcher = null;

    public void ShowError(string error, bool showOkButton)
    {
        okButton.interactable = showOkButton;
        errorText.text = error;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowWaiting()
    {
        errorText.text = "Waiting for connection";
        // Waiting offers no retry.
        okButton.interactable = false;
        gameObject.SetActive(true);
    }

    public void OnClick()
    {
        _connectionErrorEventDispatcher.TriggerEvent(ConnectionErrorEvents.Retry);
    }
}
