// Unity engine stand-in: scenes (loading completes over frames with an empty scene; load/unload events). Objects are never destroyed by a load.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene : IEquatable<Scene>
    {
        internal readonly int handle;

        internal Scene(int handle) { this.handle = handle; }

        SceneManager.SceneInfo Info { get { return SceneManager.Lookup(handle); } }

        public string name { get { SceneManager.SceneInfo i = Info; return i != null ? i.name : null; } }
        public bool isLoaded { get { SceneManager.SceneInfo i = Info; return i != null && i.loaded; } }

        public bool IsValid() { return SceneManager.IsListed(handle); }

        // Scenes are not written: a loaded scene holds no objects.
        public GameObject[] GetRootGameObjects() { return new GameObject[0]; }

        public bool Equals(Scene other) { return handle == other.handle; }
        public override bool Equals(object other) { return other is Scene s && Equals(s); }
        public override int GetHashCode() { return handle; }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
    }

    public static class SceneManager
    {
        internal sealed class SceneInfo
        {
            internal int handle;
            internal string name;
            internal bool loaded;
        }

        // The program starts in one empty scene.
        static readonly List<SceneInfo> scenes = new List<SceneInfo> { new SceneInfo { handle = 1, name = "scene_boot", loaded = true } };
        static readonly Dictionary<int, SceneInfo> known = new Dictionary<int, SceneInfo> { { 1, scenes[0] } };
        static int nextHandle = 2;
        static int activeHandle = 1;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        internal static SceneInfo Lookup(int handle)
        {
            SceneInfo info;
            return known.TryGetValue(handle, out info) ? info : null;
        }

        internal static bool IsListed(int handle)
        {
            foreach (SceneInfo s in scenes)
                if (s.handle == handle) return true;
            return false;
        }

        static SceneInfo Find(string name)
        {
            foreach (SceneInfo s in scenes)
                if (s.name == name) return s;
            return null;
        }

        public static Scene GetActiveScene() { return new Scene(activeHandle); }

        public static Scene GetSceneByName(string name)
        {
            SceneInfo s = Find(name);
            return new Scene(s != null ? s.handle : 0);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            SceneInfo info = new SceneInfo { handle = nextHandle++, name = sceneName };
            known[info.handle] = info;
            return new AsyncOperation(2, () => CompleteLoad(info, mode));
        }

        static void CompleteLoad(SceneInfo info, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (SceneInfo s in scenes.ToArray()) Unload(s);
            info.loaded = true;
            scenes.Add(info);
            if (mode == LoadSceneMode.Single) activeHandle = info.handle;
            if (sceneLoaded != null) sceneLoaded(new Scene(info.handle), mode);
        }

        static bool Unload(SceneInfo info)
        {
            if (info == null || !scenes.Contains(info)) return false;
            scenes.Remove(info);
            info.loaded = false;
            if (activeHandle == info.handle && scenes.Count > 0) activeHandle = scenes[0].handle;
            if (sceneUnloaded != null) sceneUnloaded(new Scene(info.handle));
            return true;
        }

        // Like Unity, the last loaded scene can't be unloaded.
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneInfo info = Find(sceneName);
            if (info == null || scenes.Count <= 1) return null;
            return new AsyncOperation(1, () => Unload(info));
        }

        public static bool UnloadScene(string sceneName)
        {
            return scenes.Count > 1 && Unload(Find(sceneName));
        }
    }
}
