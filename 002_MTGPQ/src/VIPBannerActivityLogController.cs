/*
 * At Start, shows at most one VIP banner chosen from the profile's VIP state and loads its image
 * from "background/" plus the banner ID. The renewal-disabled banner appears for an active VIP
 * without auto-renew, and only when the remaining time is under the plan's expiration warning. An
 * inactive VIP gets the ended banner during the renew wait period, or the not-VIP banner
 * otherwise. If no banner ends up active, the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ;
using MTGPQ.Model;
using MTGPQ.Utilities;

public class VIPBannerActivityLogController : MonoBehaviour {
	[SerializeField] private GameObject _BannerIsNotVIP = null;
	[SerializeField] private GameObject _BannerAutoRenewalDisabled = null;
	[SerializeField] private GameObject _BannerVIPEnded = null;
	[Header("Raw image IDs")]
	[SerializeField] private string _BannerIsNotVIPID = null;
	[SerializeField] private string _BannerAutoRenewalDisabledID = null;
	[SerializeField] private string _BannerVIPEndedID = null;

	[SerializeField] private RawImage _BannerIsNotVIPImage = null;
	[SerializeField] private RawImage _BannerAutoRenewalDisabledImage = null;
	[SerializeField] private RawImage _BannerVIPEndedImage = null;
	[SerializeField] private LayoutElement _LayoutElement = null;
	[SerializeField] private TMPro.TextMeshProUGUI _LeftTime;
	[SerializeField] private int _RenewalBannerTime = 0;

	private Vip pUserProfileVip;
	private RawImage pRawImage;
	private const string backgound = "background/";

	// Use this for initialization
	void Start () 
	{
		pUserProfileVip = ApplicationContextProxy.UserProfile.Vip;
		if (pUserProfileVip.IsActive() && !pUserProfileVip.IsAutoRenew())
		{
            // Remaining time is in seconds. For example, 3000 is under an 86400 warning, so the
            // banner shows. The countdown text is set even when the banner stays hidden.
            float time = pUserProfileVip.GetRemainingTime();
			_LeftTime.text = GameUtility.GetTimeLeftString(System.TimeSpan.FromSeconds(time), false);
			if (time < pUserProfileVip.GetVipPlan().GetExpirationWarning()) 
			{
				pRawImage = _BannerAutoRenewalDisabledImage;
				ArtManager.RequestRawImageSprite(_BannerAutoRenewalDisabledID, pRawImage, backgound + _BannerAutoRenewalDisabledID);
				_BannerAutoRenewalDisabled.SetActive(true);
			}
		} 
		else if (!pUserProfileVip.IsActive())
		{
            if (pUserProfileVip.IsInRenewWaitPeriod())
            {
				pRawImage = _BannerVIPEndedImage;
				ArtManager.RequestRawImageSprite(_BannerVIPEndedID, pRawImage, backgound + _BannerVIPEndedID);
				_BannerVIPEnded.SetActive(true);
            }
            else
            {
				pRawImage = _BannerIsNotVIPImage;
				ArtManager.RequestRawImageSprite(_BannerIsNotVIPID, pRawImage, backgound + _BannerIsNotVIPID);
				_BannerIsNotVIP.SetActive(true);
            }
		}

		// This check assumes all three banners start inactive. An auto-renewing active VIP, or a
		// time above the warning, leads to Destroy.
		if (!_BannerAutoRenewalDisabled.activeSelf &&
		    !_BannerVIPEnded.activeSelf &&
		    !_BannerIsNotVIP.activeSelf)
		{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Keeps the countdown text current only while the renewal-disabled banner is showing.
		if (_BannerAutoRenewalDisabled.activeSelf)
		{
			_LeftTime.text = GameUtility.GetTimeLeftString(System.TimeSpan.FromSeconds(pUserProfileVip.GetRemainingTime()), false);
		}
	}

	public void GoToUpgradeVaultVIP()
	{
		GameUtility.DisplayUpgradeVaultVIP();
	}
}
