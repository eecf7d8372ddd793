/*
 * Exposes the player and guild toggles of the event bottom tabs read-only; nothing here links them
 * or listens for changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventBottomTabsView : MonoBehaviour
{
	[SerializeField]
	private Toggle _playerToggle;

	[SerializeField]
	private Toggle _guildToggle;

	#region Properties

	public Toggle PlayerToggle
	{
		get
		{
			return _playerToggle;
		}
	}

	public Toggle GuildToggle
	{
		get
		{
			return _guildToggle;
		}
	}

	#endregion

}
