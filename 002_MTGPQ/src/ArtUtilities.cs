using System;
using System.Collections.Generic;
using System.Collections;
using Lorrorio.Core.Generic;
using UnityEngine;
using System.IO;
using Lorrorio.Unity.BuildTools;

/// <summary>
/// Art utilities.
/// </summary>
public class ArtUtilities
{
    #region Coroutine
    /// <summary>
    /// Load a texture from the temporary cache or the Internet
    /// </summary>
    /// <returns>Enumerator</returns>
    /// <param name="url">Url of the texture</param>
    public static IEnumerator<TaskEnumeratorStatus<Texture2D>> DoLoadFromTempOrDownload(string url)
    {
        // Stays Active while the download runs, so each intermediate yield reports "not finished"
        // until the final status.
        TaskEnumeratorStatus<Texture2D> status = TaskEnumeratorStatus<Texture2D>.Active;

        // The MD5 of the URL gives a fixed-length, file-safe name, so the same URL always maps to
        // the same cache file.
        string hash = SecurityUtility.Md5Digest(url);
        string tmpPath = Path.Combine(Application.temporaryCachePath, hash);

        if (File.Exists(tmpPath))
        {
            // The file is cached, use it
            byte[] rawData = File.ReadAllBytes(tmpPath);
            // The size is only a placeholder; LoadImage replaces it with the decoded image's
            // dimensions.
            Texture2D image = new Texture2D(2, 2);
            image.LoadImage(rawData);

            status = TaskEnumeratorStatus<Texture2D>.CreateSuccess(image);
        }
        else
        {
            // No cache, download
            WWW www = new WWW(url);

            while (!www.isDone)
            {
                yield return status;
            }

            if (!string.IsNullOrEmpty(www.error))
            {
                // Error, expose it
                status = TaskEnumeratorStatus<Texture2D>.CreateError(www.error);
            }
            else
            {
                // Everything seems ok, expose the texture
                status = TaskEnumeratorStatus<Texture2D>.CreateSuccess(www.texture);
            }

            // Write the image in the cache
            if (string.IsNullOrEmpty(www.error))
            {
                // A failed cache write only logs a warning; the downloaded texture is still
                // returned.
                try
                {
                    byte[] rawBytes = www.bytes;
                    File.WriteAllBytes(tmpPath, rawBytes);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("Could not write in cache : " + e);
                }
            }
        }

        yield return status;
    }
    #endregion // Coroutine
}
