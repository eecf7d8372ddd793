// Unity engine stand-in: IMGUI styles, skins and contents, holding their values (nothing is measured or drawn).
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        static readonly GUIStyle s_None = new GUIStyle();

        public static GUIStyle none { get { return s_None; } }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }

        public float CalcHeight(GUIContent content, float width) { return 0f; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public class GUIContent
    {
        public static GUIContent none { get { return new GUIContent(string.Empty); } }

        public GUIContent(string text)
        {
            this.text = text;
        }

        public string text { get; set; }
    }
}
