/*
 * Fills and clears the promotions section of the shop. Setup builds the header from a localized
 * title and, when the current custom event has the booster craft discount promotion enabled,
 * appends the event's colored name and shows the event info block. OnClickShowInfo checks that
 * same promotion before opening the info popup. Clean destroys the generated entries under the
 * list root but leaves the special offer list in place and clears it through its own Clean call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Solmevio.Utils;
using Lorrorio;
using Lorrorio.Localization;

using MTGPQ.Data;
using MTGPQ.View;
using MTGPQ.Model;
using MTGPQ.Events;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
    /// <summary>
    /// `UGUIPromotionsListView` handles the display of the pack types of a given event (Boosters, Limited edition cards and many more)
    /// </summary>
    public class UGUIPromotionsListView : AutoReferenceMonoBehaviour
    {
        [SerializeField] private RectTransform _listRoot;
        public RectTransform ListRoot { get { return _listRoot; } }

        [SerializeField] private Text m_textHeader             = null;

        [Header("Custom Event")]
        [SerializeField] private Color         m_cCustomEventTextColor       = Color.white;
        [SerializeField] private GameObject    m_pCustomEventInfoContent     = null;

        [Header("Special Offer")]
        [SerializeField] private ActivityLogWidgetMultipleOfferView m_pSpecialListRoot = null;
        public ActivityLogWidgetMultipleOfferView SpecialListRoot
        {
            get { return m_pSpecialListRoot; }
        }

        private UpgradeVaultEventDispatcher _eventDispatcher;
        public UpgradeVaultEventDispatcher EventDispatcher 
        {
            get { return _eventDispatcher; }
            set { _eventDispatcher = value; }
        }

        /// <summary>
        /// Wires the first Button found on the instance or its children to dispatch this product
        /// through the event dispatcher's custom pack event. The dispatcher must be assigned before
        /// any click.
        /// </summary>
        private void AddListenerOnClick(GameObject packInstance, Product product)
        {
            Button btn = packInstance.GetComponentInChildren<Button>();
            btn.onClick.AddListener(() => 
            {
                // Disabling the button before dispatching means repeated taps send the product
                // only once. The button stays disabled until other code sets interactable back.
                btn.interactable = false;
                _eventDispatcher.OnShowCustomPackEvent.Invoke(product);
            });
        }

        /// <summary>
        /// Clean this instance.
        /// </summary>
        public void Clean()
        {
            // Destroy the cloned prefabs
            for (int nChild = ListRoot.childCount - 1; nChild >= 0; --nChild)
            {
                // Walking from the last index down to 0 visits every child once, even though the
                // loop destroys children as it goes.
                Transform child = ListRoot.GetChild(nChild);

                // Skip the special offers
                if (child.gameObject == SpecialListRoot.gameObject)
                    continue;

                // Unity's Destroy is deferred to the end of the frame, so childCount and the
                // indices stay valid for the rest of this loop.
                Destroy(child.gameObject);
            }

            // The special offer root is skipped above because it is part of the layout and is
            // reused. Its own entries are emptied here instead.
            SpecialListRoot.Clean();
        }

        /// <summary>
        /// Sets up
        /// </summary>
        public void Setup()
        {
            string sHeaderName = Localization.GetString("Shop_Tab_Promotions");
            bool bCustomEventActive = false;

            CustomEvent customEvent = ApplicationContextProxy.UserProfile.CurrentCustomEvent;
            // If the promotion is off, the header is just the localized title and the event info
            // block is hidden.
            if (customEvent.IsEnabled(PromotionType.BoosterCraftDiscount))
            {
                sHeaderName += " " + TextUtil.ColorizeUGUI(Localization.GetString(customEvent.GetLocalizationKeyName()), m_cCustomEventTextColor);
                bCustomEventActive = true;
            }

            if (m_textHeader != null)
            {
                m_textHeader.text = sHeaderName;
            }

            if (m_pCustomEventInfoContent != null)
            {
                m_pCustomEventInfoContent.SetActive(bCustomEventActive);
            }
        }

        /// <summary>
        /// Raises the click show info event.
        /// </summary>
        public void OnClickShowInfo()
        {
            // The same promotion check as Setup, so the info popup opens only while the event text
            // is shown in the header.
            CustomEvent customEvent = ApplicationContextProxy.UserProfile.CurrentCustomEvent;
            if (customEvent.IsEnabled(PromotionType.BoosterCraftDiscount))
            {
                string sDescription = Localization.GetString(customEvent.GetLocalizationKeyDescription());

                MainMenuEventDispatcher pDispatcher = ApplicationContextProxy.MainMenuEventDispatcher;
                pDispatcher.Parameter = new GenericPopupParameters()
                {
                    Layout  = "InfoPopup",
                    Title   = Localization.GetString("Planeswalkers_Tab_Info"),
                    Desc    = sDescription
                };
                pDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
            }
        }
    }
}
