using UnityEngine;
using UnityEngine.UI;
using TMPro;

using MTGPQ.Service;
using MTGPQ.Data;
using MTGPQ.Utilities;
using Solmevio;
using MTGPQ.Controller;

namespace MTGPQ.View
{
    /// <summary>
    /// Reward Log view 
    /// </summary>
    public class UGUIRewardLogView : EventRewardViewBase
    {
        /// <summary>
        /// Text display may be combining the amount with reward name to create a custom text
        /// </summary>
        [Header("UGUIRewardLogView")]
        [SerializeField] protected TextMeshProUGUI m_textDisplay;

        /// <summary>
        /// Reward Log info
        /// </summary>
        protected RewardLog m_pRewardLog;

        /// <summary>
        /// A null pRewardLog throws once its fields are read for SetReward. Amount is hidden only
        /// after SetReward runs, so the hide holds even if SetReward fills or re-enables it.
        /// </summary>
        public void SetRewardLog(RewardLog pRewardLog)
        {
            m_pRewardLog = pRewardLog;

            // turn off the boosters since this is based on server callout
            BoosterIconTop.gameObject.SetActive(false);
            BoosterIconMiddle.gameObject.SetActive(false);

            // based on reward , set image and name
            EventRewardController.SetReward(this, pRewardLog.RewardType, pRewardLog.Amount, pRewardLog.ItemId);

            // disable the amount since it may interfere with the reward display string
            Amount.gameObject.SetActive(false);

            // setup text display
            if (m_textDisplay != null)
            {
                // If m_textDisplay is unassigned, the quantity appears nowhere, because Amount is
                // already hidden.
                m_textDisplay.text = GetRewardDisplayString(pRewardLog);
            }
        }

        /// <summary>
        /// Gets reward log display based on the reward type
        /// </summary>
        /// <param name="pRewardLog"></param>
        /// <returns></returns>
        protected string GetRewardDisplayString(RewardLog pRewardLog)
        {
            // get reward type string based on reward type and item Id
            string rewardTypeString = GameUtility.GetRewardTypeName(pRewardLog.RewardType, pRewardLog.ItemId);

            // string to display
            string displayString = string.Empty;

            switch (pRewardLog.RewardType)
            {
                case RewardType.CurrencySoft:
                case RewardType.CurrencyHard:
                case RewardType.CurrencyElite:
                    // combine amount and currency type string
                    displayString = string.Format("{0} {1}", pRewardLog.Amount, rewardTypeString);
                    break;

                case RewardType.BoxProduct:
                case RewardType.FavoriteDeckSlot:
                case RewardType.VipPlan:
                case RewardType.ClaimableReward: // special reward item that can be given out - more like pickaxe , ticket or other special item
                // Any other type, including enum values added later, shows only the name and drops
                // the amount.
                default:
                    // just return reward type string
                    displayString = rewardTypeString;
                    break;
            }

            return displayString;
        }
    }
}
