/*
 * Builds a list of rows that describe a VIP subscription plan, cloning a sample item view under
 * this object's transform for each row. SetVipPlan first clears earlier rows with Clean, then adds
 * titles, rewards and permissions in display order: instant rewards, repeated and bonus rewards,
 * exclusive permissions, per-tier permission differences and total rewards. The instant-reward and
 * per-tier sections are added only when no tier is given. CreateItem records every row in m_lItems
 * so that Clean can remove it later. AddVipTier adds a tier row classified against the current
 * user's VIP tier.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using Solmevio.Utils;
using System.Collections.Generic;
using UnityEngine;


namespace MTGPQ.View
{
    public class UGUISubscriptionPlanRewardListView : AutoReferenceMonoBehaviour
    {
        /// <summary>
        /// Template that is cloned for every row, whether it is a title, a reward, a permission or
        /// a tier.
        /// </summary>
        [SerializeField]
        private UGUISubscriptionPlanRewardItemView m_pSampleItem;

        /// <summary>
        /// Copied onto each row, but only by AddVipTier.
        /// </summary>
        [SerializeField]
        protected bool m_bShowOrder;

        private Transform m_tTransform;

        /// <summary>
        /// Holds every row this view has instantiated, and only those rows. Clean destroys these
        /// and then empties the list.
        /// </summary>
        private readonly List<GameObject> m_lItems = new List<GameObject>();


        public Transform GetTransform()
        {
            // Caches the transform on first use and reuses it for every row parented afterwards.
            if (m_tTransform == null)
            {
                m_tTransform = transform;
            }
            return m_tTransform;
        }

        public void Clean()
        {
            // Only tracked rows are destroyed, so any other children of this transform stay. Unity
            // runs Destroy at the end of the frame, so the rows are still present until then.
            foreach (var item in m_lItems)
            {
                Destroy(item);
            }
            m_lItems.Clear();
        }

        private UGUISubscriptionPlanRewardItemView CreateItem()
        {            
            var pItemInstance = Instantiate(m_pSampleItem);

            Transform pInstanceTransform = pItemInstance.transform;
            // Passing false keeps the template's local position, rotation and anchors instead of
            // preserving its world position. The scale is then forced to one.
            pInstanceTransform.SetParent(GetTransform(), false);
            pInstanceTransform.localScale = Vector3.one;

            m_lItems.Add(pItemInstance.gameObject);
            return pItemInstance;
        }

        public void SetVipPlan(VipPlan pVipPlan, int? iTierDisplay = null)
        {
            // Unity's overloaded equality makes this false once the component has been destroyed,
            // so a destroyed view builds nothing.
            if ((pVipPlan != null) && (this != null))
            {
                this.Clean();

                // When a tier is given, nothing is added here, so the instant rewards section is
                // left out.
                if (iTierDisplay != null)
                {
                    //Is Specific Tier
                }
                else
                {
                    //Show all plan
                    this.AddTitle(Lorrorio.Localization.Localization.GetString("Subscription_InstantRewards"));
                    foreach (var pReward in pVipPlan.GetInstantRewardsData())
                    {
                        this.AddReward(pReward);
                    }
                }

                var repeatedRewardInterval = pVipPlan.GetRepeatedRewardInterval();
                var nextRewardText = string.Format(Lorrorio.Localization.Localization.GetString("Subscription_ClaimDays"), repeatedRewardInterval);

                this.AddTitle(string.Format(Lorrorio.Localization.Localization.GetString("Subscription_DaysRewards"), repeatedRewardInterval));
                pVipPlan.GetRepeatedRewardsData(out var pRewards, out var pBonusRewards);
                foreach (var pReward in pRewards)
                {
                    this.AddReward(pReward);
                }

                // Index i of the bonus lists belongs to the period that is i + 1 intervals long;
                // with an interval of 7, index 0 gives day 7 and index 1 gives day 14. The literal
                // "{1}" is passed as the second argument so that the formatted text still holds a
                // {1} placeholder, which AddReward later fills with the reward display.
                for (int i = 0; i < pBonusRewards.Count; i++)
                {
                    foreach (var pBonusReward in pBonusRewards[i])
                    {
                        var iPeriodDays = repeatedRewardInterval * (i + 1);
                        var bonusRewardText = string.Format(Lorrorio.Localization.Localization.GetString("Subscription_BoosterBreakdown"), iPeriodDays, "{1}");
                        this.AddReward(pBonusReward, bonusRewardText);
                    }
                }

                this.AddTitle(Lorrorio.Localization.Localization.GetString("Subscription_ExclusiveContent"));
                foreach (var pPermissionData in pVipPlan.GetPermissions())
                {
                    var sPermissionDesc = GetPermissionDisplay(pPermissionData);
                    // A required tier of 0 makes AddPermission add no tier suffix.
                    this.AddPermission(sPermissionDesc, 0);
                }


                if (iTierDisplay == null)
                {
                    var iTierCount = Vip.GetVipTierCount();
                    // Compares each tier from 2 up to the tier count with the tier before it, so
                    // only permissions gained at that tier are listed and tagged with its number.
                    // With 4 tiers, the pairs compared are (1,2), (2,3) and (3,4).
                    var iPreviusTier = 1;
                    var iVipType = pVipPlan.GetVipType();

                    for (int i = iPreviusTier + 1; i <= iTierCount; i++)
                    {
                        var tVipPermission = Vip.GetVipTier(i);
                        if (tVipPermission != null)
                        {
                            var lPermissionsData = Vip.GetPermissionDiff(iVipType, iPreviusTier, i);
                            foreach (var pPermissionData in lPermissionsData)
                            {
                                // One-time offers are left out of the per-tier list.
                                if (pPermissionData.Type == VipPermissionType.OneTimeOffer)
                                {
                                    continue;
                                }

                                string sPermissionDesc = GetPermissionDisplay(pPermissionData);
                                this.AddPermission(sPermissionDesc, i);
                            }
                        }

                        // Advances on every pass, including one where the tier lookup returned
                        // null.
                        iPreviusTier = i;
                    }
                }


                var iDuration = pVipPlan.GetDuration();
                string sTotalText;
                // Exactly 30 days uses the monthly label; any other duration uses the days label
                // with the count filled in.
                if (iDuration == 30)
                {
                    sTotalText = Lorrorio.Localization.Localization.GetString("Subscription_TotalMonthly");
                }
                else
                {
                    sTotalText = string.Format(Lorrorio.Localization.Localization.GetString("Subscription_TotalDays"), iDuration);
                }

                this.AddTitle(sTotalText);
                var pTotalRewards = pVipPlan.GetTotalRewards();
                foreach (var pReward in pTotalRewards)
                {
                    this.AddReward(pReward);
                }
            }
        }

        public static string GetPermissionDisplay(VipPermissionData pPermissionData)
        {
            // When LocalizedName is empty, the key is built from the type name, for example
            // Subscription_Permission_OneTimeOffer. The permission's localization variables then
            // fill the text's placeholders.
            var sDescriptionKey = pPermissionData.LocalizedName;
            if (string.IsNullOrEmpty(sDescriptionKey))
            {
                sDescriptionKey = $"Subscription_Permission_{pPermissionData.Type}";
            }
            var sPermissionDesc = string.Format(Lorrorio.Localization.Localization.GetString(sDescriptionKey), pPermissionData.LocalizationVariables.ToArray());

            return sPermissionDesc;
        }

        public void AddTitle(string sTitle, string sSubtitle = null)
        {
            var pItem = CreateItem();

            string sTitleText;
            if (string.IsNullOrEmpty(sSubtitle))
            {
                sTitleText = sTitle;
            }
            else
            {
                // Rich text puts the subtitle on a second line at 60% of the title size.
                sTitleText = $"{sTitle}\n<size=60%>{sSubtitle}";
            }

            pItem.SetAsTitle(sTitleText);
        }

        public void AddReward(RewardData pRewardData, string sFormat = null)
        {
            var pItem = CreateItem();

            // Amounts of zero or less are shown as 1.
            var iAmount = Mathf.Max(1, pRewardData.Amount);
            var sResourceName = GameUtility.GetRewardTypeName(pRewardData.RewardType, pRewardData.ProductId);

            var sRewardDisplay = $"<color=#29A8CDFF>{iAmount}</color> {sResourceName}";
            if (!string.IsNullOrEmpty(sFormat))
            {
                // The reward display fills both {0} and {1}, so a format that still carries the
                // {1} placeholder from SetVipPlan also receives the reward text.
                sRewardDisplay = string.Format(sFormat, sRewardDisplay, sRewardDisplay);
            }
            pItem.SetAsItem(sRewardDisplay);
        }

        public void AddPermission(string sText, int iVipRequired)
        {
            string sFormatedText;
            // Only a positive tier adds the localized tier name in parentheses and colours the
            // line.
            if (iVipRequired > 0)
            {
                string sVipName = $" ({string.Format(Lorrorio.Localization.Localization.GetString("Subscription_VIPTier"), iVipRequired)})";
                sFormatedText = string.Format("<color=#29A8CDFF>{0} {1}", sText, sVipName);
            }
            else
            {
                sFormatedText = sText;
            }

            // Unlike AddTitle and AddReward, this method creates no row when the text is empty.
            if (!string.IsNullOrEmpty(sFormatedText))
            {
                var pItem = CreateItem();
                pItem.SetAsItem(sFormatedText);
            }
        }

        public void AddVipTier(VipTier pVipTier, bool? bNextIsFinal)
        {
            var pItem = CreateItem();
            pItem.m_bShowOrder = m_bShowOrder;

            var pVip = ApplicationContextProxy.UserProfile.Vip;
            UGUISubscriptionPlanRewardItemView.ItemType eItemType;

            // Checks run in order: the user's own tier is Current, the next tier is Next, and a
            // tier with no next tier for the user's VIP type is Last. Anything else logs a warning
            // and falls back to Current. Because Current is checked first, a user who is on the
            // final tier sees it as Current. For a user on tier 2, tier 1 reaches the warning if
            // it has a next tier.
            if (pVip.GetTier() == pVipTier.GetTier())
            {
                eItemType = UGUISubscriptionPlanRewardItemView.ItemType.Current;
            }
            else if (pVipTier.GetTier() == (pVip.GetTier() + 1))
            {
                eItemType = UGUISubscriptionPlanRewardItemView.ItemType.Next;
            }
            else if (pVipTier.HasNextTier(pVip.GetVipType()) == false)
            {
                //Last Tier do not have next
                eItemType = UGUISubscriptionPlanRewardItemView.ItemType.Last;
            }
            else
            {
                Debug.LogWarning("Not found Item type... ");
                eItemType = UGUISubscriptionPlanRewardItemView.ItemType.Current;
            }

            pItem.SetAsVipTier(pVipTier, eItemType, bNextIsFinal);
        }
    }
}
