/*
 * Copies a file from StreamingAssets to persistentDataPath as a coroutine. It reads the file
 * through WWW because on Android StreamingAssets lives inside the APK and has no plain file path.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public static class IOUtility
{
    /// <summary>
    /// The destination defaults to the same relative path. If WWW reports an error, nothing is
    /// written and the caller isn't told.
    /// </summary>
    public static IEnumerator CopyFromStreamingAssetsToPersistantData(string relativeStreamingAssetsPath, string relativePersistantDataPath = null)
    {
        if (relativePersistantDataPath == null)
        {
            relativePersistantDataPath = relativeStreamingAssetsPath;
        }

        using (WWW www = new WWW(GetStreamingAssetPathForFile(relativeStreamingAssetsPath)))
        {
            while( !www.isDone )
                yield return null;

            if( string.IsNullOrEmpty( www.error ) )
            {
                File.WriteAllBytes( GetPersistantDataPathForFile( relativePersistantDataPath ), www.bytes );
            }
        }
    }

    private static string GetStreamingAssetPathForFile( string file )
    {
        if( Application.platform == RuntimePlatform.Android )
        {
            // On Android, dataPath is the APK itself, so the jar: URL reads the file from the
            // archive's assets folder.
            return string.Format( "jar:file://{0}!/assets/{1}", Application.dataPath, file );
        }
        return string.Format( "file://{0}/{1}", Application.streamingAssetsPath, file );
    }

    private static string GetPersistantDataPathForFile( string file )
    {
        return string.Format( "{0}/{1}", Application.persistentDataPath, file );
    }
}
