using UnityEngine;

/// <summary>
/// The game's audio settings, kept in the player's preferences under each audio type's name: music (MX) and sound effects (SFX) on or off
/// </summary>
public class AudioController : MonoBehaviour
{
	public enum AudioTypes
	{
		MX,
		SFX,
	}

	public static AudioController Instance { get; private set; }

	private void Awake()
	{
		Instance = this;
	}

	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public bool IsMXOn()
	{
		return PlayerPrefs.GetString(AudioTypes.MX.ToString(), true.ToString()) == true.ToString();
	}

	public bool IsSFXOn()
	{
		return PlayerPrefs.GetString(AudioTypes.SFX.ToString(), true.ToString()) == true.ToString();
	}

	// The settings' toggles
	public void SetMX(bool on)
	{
		PlayerPrefs.SetString(AudioTypes.MX.ToString(), on.ToString());
		PlayerPrefs.Save();
	}

	public void SetSFX(bool on)
	{
		PlayerPrefs.SetString(AudioTypes.SFX.ToString(), on.ToString());
		PlayerPrefs.Save();
	}
}
