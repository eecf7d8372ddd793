/*
 * Drives a card-preview popup. On Awake it picks the front-card texture whose region matches the
 * localization code, falling back to a default. Each time the popup is shown, Initialize resets it
 * to the pack-receive state; ReceivePackButton then runs a timed coroutine that hides the pack and
 * reveals the card, and FlipCard toggles the card between its faces. Closing runs a coroutine that
 * marks a contextual tutorial as completed on the user profile, waits for that save request, and
 * only then calls ClosePopup, while bAlreadyClosing blocks a second close during that wait.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class CardPreviewPopupView : UGUIGenericPopupView
	{
		/// <summary>
		/// Awake matches region against the localization code with exact string equality, and the
		/// first matching entry wins.
		/// </summary>
		[Serializable]
		public struct ImagePerRegion
		{
			public string region;
			public Texture2D image;
		}

		[Header("Card Preview Info")]
		[SerializeField]
		private GameObject m_gCardRoot;

		[SerializeField]
		private GameObject m_gCardFrontSide;

		[SerializeField]
		private GameObject m_gCardBackSide;

		[SerializeField]
		private GameObject m_gPackRoot;

		[SerializeField]
		private Button m_bFlipButton;

		[SerializeField]
		private string m_sFaqUrl;

		[SerializeField]
		private GameObject m_gCardReceiveCanvas;

		[SerializeField]
		private GameObject m_gPackOpening;

        [SerializeField]
        private ImagePerRegion[] m_FrontCardImagesPerRegion;

        [SerializeField]
        private Texture2D m_FrontCardDefaultImage;

        [SerializeField]
        private RawImage m_FrontCardImage;

        /// <summary>
        /// Set for as long as ClosePreviewPopup runs, so repeated close presses cannot start a
        /// second save-and-close coroutine.
        /// </summary>
        private bool bAlreadyClosing;

        private void Awake()
        {
            string localCode = ApplicationContextProxy.ServiceLocator.Get<InitializeLocalizationService>().GetLocalCode();
            // The default stays in place when no entry matches, which includes the case of an
            // empty array.
            Texture2D image = m_FrontCardDefaultImage;
            for (int imageIdx = 0; imageIdx < m_FrontCardImagesPerRegion.Length; imageIdx++)
            {
                if (localCode == m_FrontCardImagesPerRegion[imageIdx].region)
                {
                    image = m_FrontCardImagesPerRegion[imageIdx].image;
                    break;
                }
            }
            m_FrontCardImage.texture = image;
        }

        protected override void OnShowPopup()
		{
			base.OnShowPopup();
			Initialize();
		}

		private void Initialize()
		{
			m_gCardRoot.SetActive(false);
			m_gCardFrontSide.SetActive(true);
			m_gCardBackSide.SetActive(false);
			m_gPackRoot.SetActive(true);
			// Clearing the listeners first stops repeated shows from stacking FlipCard; with two
			// copies attached, one click would flip twice and leave the face unchanged.
			m_bFlipButton.onClick.RemoveAllListeners();
			m_bFlipButton.onClick.AddListener(FlipCard);
			m_gCardReceiveCanvas.SetActive(true);
			m_gPackOpening.SetActive(false);
		}

		public void FlipCard()
		{
			if (m_gCardFrontSide.activeSelf)
			{
				m_gCardFrontSide.SetActive(false);
				m_gCardBackSide.SetActive(true);
			}
			else
			{
				m_gCardFrontSide.SetActive(true);
				m_gCardBackSide.SetActive(false);
			}
		}

		public void ReceivePackButton()
		{
            m_gCardReceiveCanvas.SetActive(false);
            m_gPackOpening.SetActive(true);
            // The coroutine runs on the shared CoroutineHelper singleton rather than on this
            // component, and it starts only if Prime returns true.
            CoreTask task = CoreTask.Wrap(OpenPack());
            if (task.Prime())
            {
                SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
            }
        }

        private IEnumerator OpenPack()
        {
            // The pack hides 0.5 s after the press and the card appears 0.25 s after that, so the
            // card shows 0.75 s after the press.
            yield return new WaitForSeconds(0.5f);
            m_gPackRoot.SetActive(false);
            yield return new WaitForSeconds(0.25f);
            m_gCardRoot.SetActive(true);
        }

        public void OpenFAQ()
		{
			bool helpShiftEnabled = false;
            helpShiftEnabled = GameUtility.GetConfigurationValueBool(Constants.kHelpshiftEnabledKey, false);

            if (helpShiftEnabled)
            {
                SingletonBehaviour<HelpshiftkManager>.Instance.OpenSingleTicket(Constants.kHelpshiftCardPreviewTicket);
            }
            else
            {
                // With the support-ticket flag off, a URL opens only when one is configured; an
                // empty field makes the button do nothing.
                string faqUrl = m_sFaqUrl;
                if (!string.IsNullOrEmpty(faqUrl))
                {
                    Application.OpenURL(faqUrl);
                }                
            }
		}

        public void ClosePopupButton()
        {
            if (bAlreadyClosing)
            {
                return;
            }

            CoreTask task = CoreTask.Wrap(ClosePreviewPopup());
            if (task.Prime())
            {
                SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
            }
        }

        private IEnumerator ClosePreviewPopup()
        {
            bAlreadyClosing = true;
            var tutorialInfo = ApplicationContextProxy.UserProfile.Tutorials;

            // Only the first close adds this tutorial id and sends a save; later closes skip the
            // request and close at once.
            if(tutorialInfo.CompletedContextualTutorials.Contains("CardShipwreckDowserPreview") == false)
            {
                tutorialInfo.CompletedContextualTutorials.Add("CardShipwreckDowserPreview");

                IEnumerator<IServiceRequestStatus> tutorialRequest = ProfileService.SetTutorial();
                // Yields one frame per step while the request is still gathering data; the loop
                // ends when the enumerator finishes or the state changes, and the result is not
                // checked.
                while (tutorialRequest.MoveNext() && tutorialRequest.Current.State == ServiceState.kGatheringData)
                {                    
                    yield return null; 
                }
            }

            // Cleared before ClosePopup, so a popup shown again later can be closed again.
            bAlreadyClosing = false;
            ClosePopup();
        }

    }
}
