// Unity engine stand-in: Resources.Load from the Resources folder beside the program (text assets read; other assets as blank placeholders).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        static bool IsText(string file) { return Array.IndexOf(textExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0; }

        static IEnumerable<string> Candidates(string path)
        {
            path = (path ?? "").Replace('\\', '/').Trim('/');
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) yield break;
            foreach (string file in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(file) == name || Path.GetFileName(file) == name) yield return file;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (string file in Candidates(path))
            {
                string key = file + "|" + systemTypeInstance.FullName;
                Object cached;
                if (cache.TryGetValue(key, out cached) && cached != null) return cached;
                Object asset = Create(file, systemTypeInstance);
                if (asset == null) continue;
                cache[key] = asset;
                return asset;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> list = new List<Object>();
            string dir = Path.Combine(Root, (path ?? "").Replace('\\', '/').Trim('/'));
            if (!Directory.Exists(dir)) return list.ToArray();
            foreach (string file in Directory.GetFiles(dir))
            {
                string rel = Path.GetRelativePath(Root, file).Replace('\\', '/');
                Object o = Load(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length), systemTypeInstance);
                if (o != null && !list.Contains(o)) list.Add(o);
            }
            return list.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        static Object Create(string file, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            if (type == typeof(Object)) type = IsText(file) ? typeof(TextAsset) : GuessType(file);
            if (type == typeof(TextAsset))
            {
                if (!IsText(file)) return null;
                asset = new TextAsset(File.ReadAllBytes(file));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                Texture2D tex = new Texture2D(1, 1);
                tex.LoadImage(File.ReadAllBytes(file));
                asset = tex;
            }
            else if (type == typeof(Sprite)) asset = Sprite.Blank(name);
            else if (type == typeof(Material)) asset = new Material((Shader)null);
            else if (type == typeof(GameObject)) asset = new GameObject(name, typeof(Transform), true, true);
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, typeof(Transform), true, true);
                asset = go.AddComponent(type);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type)) asset = ScriptableObject.CreateInstance(type);
            else if (!type.IsAbstract)
            {
                try { asset = (Object)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { return null; }
            }
            if (asset != null) asset.name = name;
            return asset;
        }

        static Type GuessType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png":
                case ".jpg":
                case ".jpeg":
                case ".tga":
                case ".psd": return typeof(Texture2D);
                case ".mat": return typeof(Material);
                default: return typeof(GameObject);
            }
        }
    }
}
