using UnityEngine;

/// <summary>
/// The device keychain where the guest account's credentials are kept. A stand-in: no keychain here, they are kept in PlayerPrefs
/// </summary>
public static class KeyChainBinding
{
	private const string kGuestIdKey = "KeyChain.GuestId";
	private const string kGuestPasswordKey = "KeyChain.GuestPassword";

	public static void GetKeyChainData(out string sGuestId, out string sGuestPassword, string sAccessGroup = null)
	{
		sGuestId = PlayerPrefs.GetString(kGuestIdKey, string.Empty);
		sGuestPassword = PlayerPrefs.GetString(kGuestPasswordKey, string.Empty);
	}

	public static void SetKeyChainData(string sGuestId, string sGuestPassword)
	{
		PlayerPrefs.SetString(kGuestIdKey, sGuestId);
		PlayerPrefs.SetString(kGuestPasswordKey, sGuestPassword);
		PlayerPrefs.Save();
	}
}
