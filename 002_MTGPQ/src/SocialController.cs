using TMPro;
using UnityEngine;

// Controller of the social screen: the player's referral code, the invites rewarded so far.
public class SocialController : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _referralCode;
	[SerializeField]
	private TextMeshProUGUI _inviteCount;

	public void RefreshCode()
	{
		_referralCode.text = ApplicationContextProxy.UserProfile.ReferralCode;
		RefreshInviteCount();
	}

	public void RefreshInviteCount()
	{
		_inviteCount.text = ApplicationContextProxy.UserProfile.RewardedInviteCount.ToString();
	}
}
