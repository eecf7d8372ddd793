// Plain stand-in of the main menu's view: its scene is not written, so it has no notification badge to update.
using UnityEngine;

public class UGUIMainMenuView : MonoBehaviour
{
	public void UpdateNotifications()
	{
	}

	// Whether the menu takes input, off while a popup is over it
	public bool Interactable { get; private set; }

	public void SetInteractable(bool bInteractable)
	{
		Interactable = bInteractable;
	}
}
