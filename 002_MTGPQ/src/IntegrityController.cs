using System;

using UnityEngine;

public static class IntegrityController
{
	public static int GetSignatureHash()
	{
		// Any exception from the Java calls is logged rather than thrown.
		try
		{
			using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using(AndroidJavaObject PackageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
					{
					}
				}
			}
		}
		catch (Exception x)
		{
			Debug.Log(x);
		}

		return 0;
	}
}
