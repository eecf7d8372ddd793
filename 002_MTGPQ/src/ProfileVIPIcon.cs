/*
 * Shows a VIP badge. For an active Vip, it displays the background and a label made of the
 * localized tier text plus the tier; otherwise it hides the background.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ;
using MTGPQ.Model;
using TMPro;
using UnityEngine;

public class ProfileVIPIcon : MonoBehaviour
{
    [SerializeField]
    private GameObject _ImageBackgound;
    
    [SerializeField]
    private TextMeshProUGUI _TVipText;

    Vip pVip;

    public void SetVip(Vip pVip)
    {
        if (pVip.IsActive())
        {
            _ImageBackgound.SetActive(true);
            
            // The format's placeholder is filled with an empty string, and the tier is then
            // appended after a space.
            string sLocalized = string.Format(Localization.GetString("Subscription_VIPTier"), "");
            sLocalized += " " +  pVip.GetTier();
            
            _TVipText.text = sLocalized;
        }
        else
        {
            _ImageBackgound.SetActive(false);
        }
    }

    
}
