using TMPro;
using UnityEngine;

// Controller of the referral code's entry: the code the player typed, then the referrer it named or the error.
public class ReferralCodeController : MonoBehaviour
{
	[SerializeField]
	private TMP_InputField _codeInput;
	[SerializeField]
	private GameObject _entry;
	[SerializeField]
	private TextMeshProUGUI _referrer;
	[SerializeField]
	private TextMeshProUGUI _error;

	public string Code
	{
		get { return _codeInput.text; }
	}

	public void OnValidationSuccess(string referrerId, string primaryReferrerId)
	{
		_entry.SetActive(false);
		_referrer.text = string.IsNullOrEmpty(primaryReferrerId) ? referrerId : primaryReferrerId;
		_error.text = string.Empty;
	}

	public void OnValidationFailure()
	{
		_error.text = Lorrorio.Localization.Localization.GetString("Referral_Invalid_Code");
	}
}
