/*
 * Wraps localization loading as enumerators for coroutines, and skips the load when data for the
 * same locale is already present.
 */
using System.Collections;
using Lorrorio.Localization;
using Lorrorio.Localization.Data;
using MTGPQ.Data;
using UnityEngine;

public static class LocalizationHelper
{
    public static IEnumerator LoadFromPersistantData (string fileName, string locale, bool forceReload)
    {
        string path = string.Format ("{0}/{1}", Application.persistentDataPath, fileName);
        return LoadFromPath (path, locale, forceReload);
    }

    /// <summary>
    /// The current locale is compared with the requested one converted to its four-character code.
    /// Unless forceReload is set, a match returns an empty enumerator so callers can yield either
    /// way.
    /// </summary>
    public static IEnumerator LoadFromPath (string path, string locale, bool forceReload)
    {
        if (forceReload == false &&
            Localization.Data != null &&
            Localization.GetLocale () == LocalizationDataUtils.FormatToFourCharsCode (locale))
        {
            return NoAction ();
        }
        return Localization.LoadAsync (path, locale);
    }

    private static IEnumerator NoAction ()
    {
		yield break;
	}

    /// <summary>
    /// Looks up the string under "ActionType_" followed by the action's enum name.
    /// </summary>
    public static string GetActionTypeLoc (ActionType action)
	{
		string key = "ActionType_" + action.ToString ();
		return Localization.GetString (key);
	}
}
