/*
 * GetScreenSize returns Screen.width and Screen.height in pixels as a Vector2; IsIPhoneX returns
 * false whether or not a device model is reported.
 */
using UnityEngine;

public class ScreenUtils 
{
    public static Vector2 GetScreenSize()
    {
        Vector2 screenSize = Vector2.zero;
        if (SystemInfo.deviceModel == null)
        {}

        screenSize.x = Screen.width;
        screenSize.y = Screen.height;

        return screenSize;
    }
    public static bool IsIPhoneX()
    {
        if (SystemInfo.deviceModel == null)
        {
            return false;
        }

        return false;
    }
}
