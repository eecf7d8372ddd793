// Plain stand-in of the main menu's view: its scene is not written, so it has no notification badge to update.
using UnityEngine;

public class UGUIMainMenuView : MonoBehaviour
{
	public void UpdateNotifications()
	{
	}
}
