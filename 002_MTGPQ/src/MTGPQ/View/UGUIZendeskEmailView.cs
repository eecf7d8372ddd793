/*
 * Email prompt shown before support actions. Show picks the visible buttons and title for a
 * destination and prefills the last accepted email from PlayerPrefs. Each button trims the input
 * and runs ValidateEmail. On a match, it saves the email, hides the panel and passes the user's
 * metadata to a HelpshiftkManager action. Otherwise it raises a generic error popup through the
 * main-menu dispatcher.
 */
using System;
using System.Text;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// Chooses which buttons and title Show displays.
    /// </summary>
    public enum ZendeskDestination
    {
        HelpCenter,
        CreateRequest,
        Feedback
    }

    public class UGUIZendeskEmailView : MonoBehaviour
    {
        [SerializeField]
        MainMenuEventDispatcher _mainMenuEventDispatcher;

        public TMPro.TextMeshProUGUI titleText;
        public Button sendFeedback;
        public Button newRequestButton;
        public Button requestListButton;
        public Button closeButton;
        public InputField emailInput;
        public GameObject root;

        void Awake()
        {
            // The panel starts hidden until Show is called; listeners are attached once here.
            root.SetActive(false);
            if (newRequestButton != null)
            {
                newRequestButton.onClick.AddListener(OnCreateRequest);
            }

            if (requestListButton != null)
            {
                requestListButton.onClick.AddListener(OnOpenRequestList);
            }

            if (sendFeedback != null)
            {
                sendFeedback.onClick.AddListener(OnSendFeedback);
            }

            if (closeButton != null)
            {
                closeButton.onClick.AddListener((Hide));
            }
        }

        public void Show(ZendeskDestination destination)
        {
            var previousEmail = PlayerPrefs.GetString("ZendeskEmail", string.Empty);
            // An empty saved value leaves whatever the field already holds.
            if (!string.IsNullOrEmpty(previousEmail))
            {
                emailInput.text = previousEmail;
            }

            sendFeedback.gameObject.SetActive(destination == ZendeskDestination.Feedback);
            // The request list button shows for HelpCenter, and for CreateRequest only when an
            // email was saved before.
            requestListButton.gameObject.SetActive(destination == ZendeskDestination.HelpCenter || (destination == ZendeskDestination.CreateRequest && !string.IsNullOrEmpty(previousEmail)));
            newRequestButton.gameObject.SetActive(destination == ZendeskDestination.CreateRequest);

            switch (destination)
            {
                case ZendeskDestination.HelpCenter:
                    titleText.text = Localization.GetString("Settings_HelpCenter");
                    break;
                case ZendeskDestination.CreateRequest:
                    titleText.text = Localization.GetString("Settings_SendEmail");
                    break;
                case ZendeskDestination.Feedback:
                    titleText.text = Localization.GetString("RateMe_Feedback_Title");
                    break;
            }

            root.SetActive(true);
        }

        public void Hide()
        {
            root.SetActive(false);
        }

        void OnOpenRequestList()
        {
            string email = emailInput.text.Trim();

            ValidateEmail(email, (metadata) =>
            {
                SingletonBehaviour<HelpshiftkManager>.Instance.OpenHelpCenterTickets();
            });
        }

        void OnCreateRequest()
        {
            string email = emailInput.text.Trim();

            // The manager instance is resolved when the delegate is built, at click time, before
            // validation runs.
            ValidateEmail(email, SingletonBehaviour<HelpshiftkManager>.Instance.CreateRequest);
        }

        void OnSendFeedback()
        {
            string email = emailInput.text.Trim();

            ValidateEmail(email, SingletonBehaviour<HelpshiftkManager>.Instance.SendFeedback);
        }


        private void ValidateEmail(string email, Action<ICustomerMetadata> nextStep)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");

            if (regex.IsMatch(email))
            {
                // Saving before the action lets the next Show prefill this email.
                PlayerPrefs.SetString("ZendeskEmail", email);
                PlayerPrefs.Save();

                Hide();

                var metadata = ApplicationContextProxy.UserProfile.Metadata;

                nextStep(metadata);
            }
            else
            {
                // The parameters are set first so they are in place when the popup event fires;
                // the panel stays open so the email can be corrected.
                _mainMenuEventDispatcher.Parameter = new GenericPopupParameters()
                {
                    Layout = "ErrorRetry",
                    Title = "General_ErrorRetry_Header",
                    Desc = "Settings_AskEmail_Text",
                    Button0 = "General_Done",
                };

                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
            }
        }
    }
}
