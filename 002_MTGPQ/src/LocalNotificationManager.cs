// Plain stand-in of the device notification manager: there are no device notifications here, so a notification is only logged.
using System.Collections;
using Lorrorio.Core;
using Lorrorio.Localization;
using UnityEngine;

/// <summary>
/// Posts the game's local notifications. This machine has no device notification service: a notification posted is logged.
/// </summary>
public class LocalNotificationManager : SingletonBehaviour<LocalNotificationManager>
{
	public void PostNotification(int id, int typeId, string title, string messageKey, int delaySeconds, string tag, object[] messageParams)
	{
		string message = Localization.GetString(messageKey);
		if (messageParams != null)
		{
			message = string.Format(message, messageParams);
		}
		Debug.Log(string.Format("[LocalNotificationManager] Notification {0} ({1}, type {2}) in {3}s: {4} {5}", id, tag, typeId, delaySeconds, title, message));
	}

	// The free booster pack's notification follows its timer: no device notification is scheduled here, so none moves
	public IEnumerator RecalculateBoosterPackTimer()
	{
		yield break;
	}
}
