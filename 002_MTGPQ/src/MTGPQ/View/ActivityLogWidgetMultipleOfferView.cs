/*
 * Shows the details of a special offer picked from a multi-widget layout. RefreshData takes the
 * selected child's Entity and reads its store data and the user's special offer data. From these
 * it fills in the title, the remaining-time description, the group icon, the countdown and the
 * locked state. Update watches the stored end date and, once network time reaches it, refreshes
 * vault and activity log items. The alreadyUpdated flag makes that refresh happen once per end
 * date, and RefreshData resets the flag whenever it reads a new end date.
 */
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.Tween;
using System;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine.UI;
using TMPro;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
	public class ActivityLogWidgetMultipleOfferView : ActivityLogWidgetMultipleViewBase
	{
		[Header("Special Offer Stuff")]
        [SerializeField]
        protected TextMeshProUGUI m_textTitle                                   = null;
        [SerializeField]
        protected TextMeshProUGUI m_textRemainingDescription                    = null;
        [SerializeField]
        protected GameObject[] m_vGroupIcon                                     = null;
        [SerializeField]
        protected TextMeshProUGUI m_textRemainingTimer                          = null;
		[Header("Locked view")]
        [SerializeField]
        ProductLockedView m_pProductLockedView                                  = null;

        /// <summary>
        /// Null until an offer with offer data is refreshed; Update and UpdateRemainingTime do
        /// nothing while it is null.
        /// </summary>
        protected DateTime? m_stEndDate = null;

        protected bool alreadyUpdated = false;
        
        protected override void Update()
        {
            base.Update();

            if (m_stEndDate.HasValue)
            {
                // Network time is compared rather than device time; the flag stops the refresh
                // calls from repeating every frame after expiry.
                if (NetworkTime.UtcTime() >= m_stEndDate && !alreadyUpdated)
                {
                    GameUtility.RefreshVaultItems();
                    GameUtility.RefreshActivityLogItems();
                    alreadyUpdated = true;
                }
            }
        }

        protected override void RefreshData(ActivityLogWidgetViewBase selectedChild)
        {
            Entity eOfferActivity = selectedChild.GetData() as Entity;
            ProductStoreData stData = eOfferActivity.GetComponent<ProductStoreData>();
            SpecialOfferData stOfferData = ApplicationContextProxy.UserProfile.GetSpecialOffer(eOfferActivity.Id);
            
            // Without offer data, the previous end date and flag are kept.
            if (stOfferData != null)
            {
                m_stEndDate = NetworkSerializationUtilities.DeserializeDateValue(stOfferData.End_date);
                alreadyUpdated = false;
            }
            SetTitle(Localization.GetString(stData.SpecialTitle));
            // The format placeholder is filled with an empty string, so only the surrounding
            // localized wording is shown.
            SetRemainingDescription(string.Format(Localization.GetString(stData.SpecialRemainingTime), string.Empty));
            SetGroupIcon(stData.ProductGroupType);
            // The countdown text is computed here, at refresh time, from the stored end date.
            UpdateRemainingTime();
            // The locked state is changed only when both the locked view and the offer data exist.
            if (m_pProductLockedView != null && stOfferData != null)
            {
                Product product = new Product(eOfferActivity, stOfferData);
                
                if (!product.Unlocked)
                {
                    m_pProductLockedView.SetLocked(true, product);
                }
                else
                {
                    m_pProductLockedView.SetLocked(false, null);
                }
            }
        }

        public void UpdateRemainingTime()
        {
            if (m_stEndDate.HasValue)
            {
                // The span is negative once the end date has passed, and it is passed to TimerUI
                // unchanged along with a fixed hex colour string.
                TimeSpan tTimeSpan = m_stEndDate.Value - NetworkTime.UtcTime();
                string s_sHexColor = "#f46a15";
                TimerUI.SetTimeToEndNotPrecise(tTimeSpan, m_textRemainingTimer, false, false, s_sHexColor);
            }
        }

        public void SetTitle(string sText)
        {
            if (m_textTitle != null)
            {
                m_textTitle.text = sText;
            }
        }

        public void SetRemainingDescription(string sText)
        {
            if (m_textRemainingDescription != null)
            {
                m_textRemainingDescription.text = sText;
            }
        }

        public void SetGroupIcon(ProductGroupType eType)
        {
            // For example, an enum value of 2 activates only m_vGroupIcon[2], while a value
            // outside the array hides every icon.
            int iIndex = (int)eType;
            
            for (int i = 0; i < m_vGroupIcon.Length; i++)
            {
                GameObject pIcon = m_vGroupIcon[i];

                if (pIcon != null)
                {
                    pIcon.SetActive(i == iIndex);
                }
            }
        }
    }
}
