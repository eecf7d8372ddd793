/*
 * Decides whether to show a booster-craft discount badge for a purchase value. It switches between
 * the badge content and an object that is hidden while the badge shows.
 */
using UnityEngine;
using MTGPQ.Model;
using Solmevio.Utils;
using MTGPQ.Data;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
	public class UGUICustomPromotionView : AutoReferenceMonoBehaviour
	{
		[Header("BoosterCraftDiscount")]
		[SerializeField]
		GameObject	m_pCustomEventContent	= null;		
		
		[SerializeField]
		TMPro.TextMeshProUGUI	m_textCustomEventValue	= null;
        
        [SerializeField]
		GameObject	m_pHideIfActive	= null;

		public void SetRevenue(float fValue)
		{
			// Stays false for a zero or negative value, so the badge hides and the other object
			// shows.
			bool bBoosterCraftDiscount	= false;
			
			if(fValue > 0.0f)
			{
				CustomEvent	pCustomEvent = ApplicationContextProxy.UserProfile.CurrentCustomEvent;
				
				if(pCustomEvent.IsEnabled(PromotionType.BoosterCraftDiscount))
				{
					bBoosterCraftDiscount = true;
					
					// Without a value label, the badge shows whenever the promotion is enabled,
					// with no tier comparison.
					if(m_textCustomEventValue != null)
					{
                        float fPercent = pCustomEvent.GetDiscountForTierValue(GameUtility.GetPlayerSpentValue());
                        float fPercentCurrent = pCustomEvent.GetDiscountForTierValue(fValue);

                        // The badge appears only if this purchase reaches a higher discount tier
                        // than the player's existing spend; if both give 10%, it is hidden.
                        if(fPercent >= fPercentCurrent)
                        {
                             bBoosterCraftDiscount = false;
                        }
                        else
                        {
					        // The percent format multiplies by 100, so 0.15 shows as "15%".
					        m_textCustomEventValue.text = string.Format("{0}", fPercentCurrent.ToString("0%"));
                        }
					}
				}
			}
			
			if(m_pCustomEventContent != null)
			{
				m_pCustomEventContent.SetActive(bBoosterCraftDiscount);
			}

			if(m_pHideIfActive != null)
			{
				m_pHideIfActive.SetActive(!bBoosterCraftDiscount);
			}
		}
    }
}
