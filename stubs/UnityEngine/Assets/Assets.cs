// Unity engine stand-in: asset types (Texture, Texture2D, Sprite, Material, Shader, Font, Mesh, TextAsset, ScriptableObject) holding their values.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int widthValue;
        internal int heightValue;

        public virtual int width { get { return widthValue; } set { widthValue = value; } }
        public virtual int height { get { return heightValue; } set { heightValue = value; } }
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            widthValue = width;
            heightValue = height;
            pixels = new Color[Math.Max(0, width * height)];
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
        }

        public void Apply() { }

        void Resize(int width, int height)
        {
            widthValue = width;
            heightValue = height;
            pixels = new Color[Math.Max(0, width * height)];
        }

        // Image decoding is not done: the size is read from a PNG header when there is one.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
            {
                Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19],
                       (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
                return true;
            }
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                name = texture != null ? texture.name : ""
            };
        }

        internal static Sprite Blank(string name)
        {
            Texture2D tex = new Texture2D(1, 1) { name = name };
            Sprite s = Create(tex, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }
    }

    public sealed class Shader : Object
    {
        Shader() { }

        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
            name = source.name;
        }

        public Shader shader { get; set; }

        T Get<T>(string name)
        {
            object v;
            return properties.TryGetValue(name, out v) && v is T t ? t : default(T);
        }

        public bool HasProperty(string name) { return true; }

        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetColor(string name, Color value) { properties[name] = value; }

        public Color GetColor(string name)
        {
            object v;
            return properties.TryGetValue(name, out v) && v is Color c ? c : Color.white;
        }

        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public Vector4 GetVector(string name) { return Get<Vector4>(name); }
        public bool SetPass(int pass) { return true; }
    }

    public sealed class Font : Object
    {
    }

    public sealed class Mesh : Object
    {
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }

        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }

        public string text { get { return Encoding.UTF8.GetString(data); } }

        public byte[] bytes { get { return (byte[])data.Clone(); } }

        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className);
                if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
            }
            return null;
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineLoop.LooseObjects.Add(so);
            ScriptableObjectMessages.Call(so, "Awake");
            ScriptableObjectMessages.Call(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }

    internal static class ScriptableObjectMessages
    {
        internal static void Call(ScriptableObject so, string name)
        {
            for (Type t = so.GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                System.Reflection.MethodInfo m = t.GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(so, null); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                return;
            }
        }
    }
}
