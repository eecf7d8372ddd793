/*
 * Fills a VIP subscription popup from a Vip: the plan banner, the plan reward list, a short run of
 * tier reward entries, the tier and billing texts and an upgrade option. Buttons close the popup,
 * open the vault upgrade, or open a cancel page chosen by platform. Most serialized views are
 * checked for null before use, so a prefab may leave them out.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Model;
using MTGPQ.Events;
using MTGPQ.Data;
using Solmevio.Utils;
using MTGPQ.Utilities;
using MTGPQ.Service;
using TMPro;
using Localization = Lorrorio.Localization;

namespace MTGPQ.View
{
    public class UGUISubscriptionPlanPopupView : AutoReferenceMonoBehaviour 
    {
        [SerializeField]
        private RawImage m_imageSubscriptionBanner = null;

        [SerializeField]
        private TextMeshProUGUI m_textPlanDescription = null;

        [SerializeField]
        private TextMeshProUGUI m_textVipTier = null;

        [SerializeField]
        private UGUISubscriptionPlanRewardListView m_pVipPlanRewardListView = null;
        
        [SerializeField]
        private UGUISubscriptionPlanRewardListView m_pVipTierRewardListView = null;

        [SerializeField]
        private GameObject m_pUpgradeOption = null;

        [Header("Events")]
        [Solmevio.Utils.IgnoreAutoReference]
        [SerializeField]
        private SubscriptionPlanPopupEventDispatcher m_pEventDispatcher = null;

        public void SetDisplayData(Vip pVip)
        {
            // The tier read here is passed to the plan reward list. LoadVipTierContent reads the
            // tier again itself.
            int iVipTier = pVip.GetTier();
            VipPlan pVipPlan = pVip.GetVipPlan();

            Entity pVipPlanEntity = pVipPlan.GetProductEntity();
            // The banner is only requested when the plan resolves to a product entity.
            if (pVipPlanEntity != null)
            {
                ProductStoreData pStoreData = pVipPlanEntity.GetComponent<ProductStoreData>();
                ArtManager.RequestRawImageSprite(pStoreData.ProductBanner, m_imageSubscriptionBanner, Constants.kBackgroundSubPath + pStoreData.ProductBanner, Color.white, Color.white);
            }

            if (m_pVipPlanRewardListView != null)
            {
                m_pVipPlanRewardListView.SetVipPlan(pVipPlan, iVipTier);

                // The layout rebuild of the reward list's parent is handed to Scheduler.Execute
                // instead of running inline after SetVipPlan.
                Solmevio.Utils.Scheduler.Execute(()=>
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(m_pVipPlanRewardListView.GetTransform().parent as RectTransform);
                });
            }


            LoadVipTierContent(pVip);

            if (m_textVipTier != null)
            {
                // The plan description is only written inside this check. A duration of exactly 30
                // selects the 30-day billing text, and any other duration shows the 7-day text.
                m_textVipTier.text = string.Format(Localization.Localization.GetString("Subscription_VIPTier"), pVip.GetTier());

                if (pVip.GetVipPlan().GetDuration() == 30)
                {
                    m_textPlanDescription.text = Localization.Localization.GetString("Subscription_Billing_Days_30");
                }
                else
                {
                    m_textPlanDescription.text = Localization.Localization.GetString("Subscription_Billing_Days_7");
                }
            }

            if (m_pUpgradeOption != null)
            {
                bool bUpgradeOption = false;

                // The upgrade option shows for every VIP type except Master.
                if (pVip.GetVipType() != VIPType.Master)
                {
                    bUpgradeOption = true;
                }
                
                m_pUpgradeOption.SetActive(bUpgradeOption);
            }
        }

        /// <summary>
        /// Rebuilds the tier list as at most three entries, and the last one added always gets
        /// null. With 10 tiers and the player at tier 3 it adds 3 (false), 4 (true) and 10 (null).
        /// At tier 8 it adds 8 (false), 9 (false) and 10 (null), since only one tier separates 9
        /// from the last. At tier 9 it adds 9 (false) and 10 (null). With no next tier for this VIP
        /// type only the current tier is added.
        /// </summary>
        protected void LoadVipTierContent(Vip pVip)
        {
            if (m_pVipTierRewardListView != null)
            {
                m_pVipTierRewardListView.Clean();

                int iVipTier = pVip.GetTier();
                int iVipTierCount = Vip.GetVipTierCount();

                VIPType eVipType = pVip.GetVipType();
                VipTier pCurrentVipTier = Vip.GetVipTier(iVipTier);

                if (pCurrentVipTier.HasNextTier(eVipType))
                {
                    VipTier pNextVipTier = Vip.GetVipTier(iVipTier + 1);
                    m_pVipTierRewardListView.AddVipTier(pCurrentVipTier, false);

                    if (pNextVipTier.GetTier() != iVipTierCount)
                    {
                        int iNextTextInterval = iVipTierCount - pNextVipTier.GetTier();

                        if (iNextTextInterval > 1)
                        {
                            m_pVipTierRewardListView.AddVipTier(pNextVipTier, true);
                        }
                        else
                        {
                            m_pVipTierRewardListView.AddVipTier(pNextVipTier, false);
                        }

                        VipTier pFinalVipTier = Vip.GetVipTier(iVipTierCount);
                        m_pVipTierRewardListView.AddVipTier(pFinalVipTier, null);
                    }
                    else
                    {
                        m_pVipTierRewardListView.AddVipTier(pNextVipTier, null);
                    }
                }
                else
                {
                    m_pVipTierRewardListView.AddVipTier(pCurrentVipTier, null);
                }
            }
        }

        public void ClosePopup()
        {
            m_pEventDispatcher.TriggerEvent(SubscriptionPlanPopupEvents.Close);
        }

        public void OnClickSubscribe()
        {
            GameUtility.DisplayUpgradeVaultVIP();
        }

        public void OnClickCancel()
        {
            // The config key ends with the runtime platform name, and nothing opens when that key
            // has no value.
            string sCancelUrlKey = string.Format("subscription_cancel_url_{0}", Application.platform.ToString());
            string sUrl = GameUtility.GetConfigurationValueString(sCancelUrlKey);

            if (!string.IsNullOrEmpty(sUrl))
            {
                Application.OpenURL(sUrl);
            }
        }
    }
}
