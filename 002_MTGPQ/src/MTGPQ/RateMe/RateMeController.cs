/*
 * Runs a rating prompt. The star slider reports the chosen count, and Validate turns it into
 * either a sorry panel for low ratings or a store panel for high ones. The other public methods
 * end the flow by opening the store, an email view or a help article, logging analytics and
 * showing the thank-you panel. Panel visibility is the shared state: Start resets all of it, and
 * every later call toggles only part of it.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.View;
using MTGPQ.Service;
using Lorrorio.Unity.BuildTools;

namespace MTGPQ.RateMe
{
    public class RateMeController : MonoBehaviour
    {
        [SerializeField]
        private UGUIZendeskEmailView _emailView;
        [SerializeField]
        private StarSlider _starSlider;
        [SerializeField]
        private Button _validateButton;
        [SerializeField]
        private GameObject _starsRoot;
        [SerializeField]
        private GameObject _sorryMessage;
        [SerializeField]
        private GameObject _gotToStoreMessage;
        [SerializeField]
        private GameObject _mainFlowRoot;
        [SerializeField]
        private GameObject _thankyouMessage;
        [SerializeField]
        private GameObject _alert;

        private void Start()
        {
            // Subscribing here lets OnSelectStar enable the validate button once a non-zero star
            // is picked.
            _starSlider.OnSelectStar.AddListener(OnSelectStar);
            _mainFlowRoot.SetActive(true);
            _thankyouMessage.SetActive(false);
            _starsRoot.SetActive(true);
            _sorryMessage.SetActive(false);
            _gotToStoreMessage.SetActive(false);
            _alert.SetActive(false);
        }

        private void OnDestroy()
        {
            // Unsubscribing means the slider's event no longer points back at this destroyed
            // component.
            _starSlider.OnSelectStar.RemoveListener(OnSelectStar);
        }

        public void Validate()
        {
            // Index 0 means no star was chosen, so the alert asks for a choice and the stars stay
            // visible.
            if (_starSlider.CurrentIndex != 0)
            {
                _starsRoot.SetActive(false);

                // Ratings 1 to 3 get the sorry message, and 4 or more (for example 4 or 5) get the
                // store prompt.
                if (_starSlider.CurrentIndex < 4)
                {
                    _sorryMessage.SetActive(true);
                }
                else
                {
                    _gotToStoreMessage.SetActive(true);
                }
            }
            else
            {
                _alert.SetActive(true);
            }
        }

        private void OnSelectStar(int index)
        {
            // Any non-zero choice makes the button usable. Choosing 0 only hides an earlier alert
            // and leaves the button as it is.
            if (index > 0)
            {
                _validateButton.interactable = true;
            }
            else
            {
                _alert.SetActive(false);
            }
        }

        public void TrackNotNow()
        {
            // This logs a fixed value of 3, not the slider's current index.
            MixpanelManager.Instance.TrackRateMe(MixpanelManager.RateMeType.Rate_me, 3);
        }

        public void GoToStore()
        {
            ApplicationContextProxy.UserProfile.HasRatedThisVersion();
            MixpanelManager.Instance.TrackRateMe(MixpanelManager.RateMeType.Rate_me, 5);
            ShowThankYou();
            // The URL opens last, so the profile update, the analytics event and the thank-you
            // panel are all done before the app hands off to the store.
            Application.OpenURL(BuildInfo.StoreUrl);
        }

        public void ContactUs()
        {
            ApplicationContextProxy.UserProfile.HasRatedThisVersion();
            _emailView.Show(ZendeskDestination.Feedback);
            // Unlike GoToStore, this logs the star count actually picked.
            MixpanelManager.Instance.TrackRateMe(MixpanelManager.RateMeType.Contact_us, _starSlider.CurrentIndex);
            ShowThankYou();
        }

        /// <summary>
        /// Hiding the main flow root removes the stars, messages and alert together, whichever of
        /// them were active.
        /// </summary>
        private void ShowThankYou()
        {
            ApplicationContextProxy.UserProfile.HasRatedThisVersion();
            _mainFlowRoot.SetActive(false);
            _thankyouMessage.SetActive(true);
        }

        /// <summary>
        /// This goes straight to the store prompt without the star check that Validate makes.
        /// </summary>
        public void OnClickYes()
        {
            _starsRoot.SetActive(false);
            _gotToStoreMessage.SetActive(true);
        }

        public void OnClickNo()
        {
            _starsRoot.SetActive(false);
            MixpanelManager.Instance.TrackRateMe(MixpanelManager.RateMeType.Contact_us, 0);
            // The FAQ id is read from configuration and falls back to the built-in default when
            // the key has no value.
            string id = Utilities.GameUtility.GetConfigurationValueString("rate_me_option_no_helpshift_publish_id", "39");
            HelpshiftBridge.OpenHelpCenterSingleFaq(id);
        }
    }

    public class OnSelectStarEvent : UnityEngine.Events.UnityEvent<int>
    {
    }
}
