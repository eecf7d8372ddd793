/*
 * Returns the device's default Java locale string on Android, and an empty string on every other
 * platform.
 */
using UnityEngine;

public class NativeBridge
{
    public static string GetPreferredLanguage()
    {
        if (Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
            AndroidJavaObject locale = localeClass.CallStatic<AndroidJavaObject>("getDefault");
            return locale.Call<string>("toString");
        }
        return string.Empty;
    }
}
