/*
 * Remembers, for each scene name, the root of the first ContextBase found in an additively loaded
 * scene, so later calls toggle that root's active state instead of loading the scene again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneCache
{
    private static Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();
    public static IEnumerator LoadOrActivate(string sceneName)
    {
        GameObject root;
        // A destroyed root compares equal to null in Unity, so a stale entry leads to a fresh
        // load.
        if (_cache.TryGetValue(sceneName, out root) && root != null)
        {
            _cache[sceneName].SetActive(true);
        }
        else
        {
            yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            GameObject[] rootGameObjects = SceneManager.GetSceneByName(sceneName).GetRootGameObjects();
            // Only the first root object with a ContextBase is cached; if there is none, nothing
            // is stored and the next call loads the scene again.
            for (int i = 0; i < rootGameObjects.Length; ++i)
            {
                ContextBase context = rootGameObjects[i].GetComponent<ContextBase>();
                if (context != null)
                {
                    _cache[sceneName] = context.Root;
                    yield break;
                }
            }
            Debug.LogError("No context found in : " + sceneName);
        }
    }
    /// <summary>
    /// Unknown scenes and destroyed roots are ignored.
    /// </summary>
    public static void Deactivate(string sceneName)
    {
        GameObject root;
        if (_cache.TryGetValue(sceneName, out root) && root != null)
        {
            _cache[sceneName].SetActive(false);
        }
    }
}
