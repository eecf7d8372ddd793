/*
 * Opens the app's store page for Google Play or Amazon builds, using the build's bundle identifier
 * as the package name.
 */
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.Social
{
    public static class RateMyApp
    {
        public static void ShowUI()
        {
            string androidPackageName = BuildInfo.BundleBuildIdentifier;
            string url = string.Empty;

            if (BuildInfo.AppStoreId == StoreId.GooglePlay)
            {
                url = string.Format("market://details?id={0}", androidPackageName);
            }
            else if (BuildInfo.AppStoreId == StoreId.Amazon)
            {
                url = string.Format("http://www.amazon.com/gp/mas/dl/android?p={0}", androidPackageName);
            }

            // Nothing opens for other stores, because the URL stays empty, or when the package
            // name is empty.
            if (!string.IsNullOrEmpty(androidPackageName) && !string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
        }
    }
}
