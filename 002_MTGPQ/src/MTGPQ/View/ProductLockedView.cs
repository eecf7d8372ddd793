/*
 * Shows or hides a product's locked overlay and, when locked, fills it with an unlock message and
 * a call-to-action button. The CTA is built from the result of cloning the product's unlock CTA.
 * If its argument is empty, it is filled from the special offer's event and node ids. The locked
 * label's localized text gets the event's localized name substituted when it has a {0} placeholder
 * and the CTA is a GoToEvent.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;
using Solmevio.Utils;
using UnityEngine.UI;
using Lorrorio.Localization;

namespace MTGPQ.View
{
    public class ProductLockedView : AutoReferenceMonoBehaviour
    {
        [SerializeField]
        private GameObject m_pLockedContent;

        [SerializeField]
        private TMPro.TextMeshProUGUI m_labelLocked;

        [SerializeField]
        private Button m_buttonLockedCTA;

        [SerializeField]
        private TMPro.TextMeshProUGUI m_labelLockedCTA;


        /// <summary>
        /// When bLocked is false, only the content is hidden and pProduct is never read.
        /// </summary>
        public void SetLocked(bool bLocked, MTGPQ.Model.Product pProduct)
        {
            if (m_pLockedContent != null)
            {
                m_pLockedContent.SetActive(bLocked);
            }

            if (bLocked)
            {
                MTGPQ.Data.CallToActionData pCTAData = null;

                if (pProduct.UnlockCallToAction != null)
                {
                    // If Clone yields something that is not CallToActionData, pCTAData stays null
                    // and the button and CTA label are left as they were.
                    pCTAData = pProduct.UnlockCallToAction.Clone() as MTGPQ.Data.CallToActionData;
                }

                if (pCTAData != null)
                {
                    // The event is matched by comparing each profile event's Id with the string
                    // form of the offer's Event_id; with no match, the argument stays empty.
                    if (string.IsNullOrEmpty(pCTAData.Argument) && pProduct.GetSpecialOfferData() != null)
                    {
                        string sEventId = pProduct.GetSpecialOfferData().Event_id.ToString();

                        var pEvent = ApplicationContextProxy.UserProfile.AllEvents.Find((obj) => obj.Id == sEventId);

                        if (pEvent != null)
                        {
                            // The event's static id put here is what the GoToEvent branch below
                            // passes to the event database.
                            pCTAData.Argument = pEvent.EntityStaticId;
                            pCTAData.Argument2 = pProduct.GetSpecialOfferData().Json_data.Node_id;
                        }
                    }

                    if (m_buttonLockedCTA != null)
                    {
                        // Clearing first keeps repeated SetLocked calls from stacking callbacks on
                        // the same button.
                        m_buttonLockedCTA.onClick.RemoveAllListeners();
                        m_buttonLockedCTA.onClick.AddListener(ActivityLogWidgetFactory.Instance.CreateCallToActionCallback(pCTAData));
                    }

                    if (m_labelLockedCTA != null)
                    {
                        m_labelLockedCTA.text = Localization.GetString(pCTAData.Text); ;
                    }
                }

                if (m_labelLocked != null)
                {
                    string finalText = Localization.GetString(pProduct.UnlockTextKey);

                    // If the event cannot be resolved, the text is shown with its literal {0}
                    // placeholder.
                    if (finalText.Contains("{0}"))
                    {
                        // For event, we can be a dynamic end message
                        if (pCTAData != null && pCTAData.Type == CallToActionType.GoToEvent)
                        {
                            var eventDb = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();
                            if (eventDb != null)
                            {
                                // This is either the argument filled in above or the one the CTA
                                // already carried.
                                string eventId = pCTAData.Argument;
                                var eventEntity = eventDb.GetGameEvent(eventId);
                                if (eventEntity != null)
                                {
                                    finalText = string.Format(finalText, Localization.GetString(eventEntity.Name));
                                }
                            }
                        }

                    }

                    m_labelLocked.text = finalText;
                }
            }
        }

    }
}
