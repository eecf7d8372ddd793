// Unity engine stand-in: immediate-mode GUI. Nothing is drawn: buttons are never clicked, fields give back the text they show.
namespace UnityEngine
{
    public class GUI
    {
        public delegate void WindowFunction(int id);

        static GUISkin s_Skin;

        public static GUISkin skin
        {
            get
            {
                if (s_Skin == null) s_Skin = new GUISkin();
                return s_Skin;
            }
            set { s_Skin = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;

        public static void SetNextControlName(string name) { }
        public static void FocusControl(string name) { }

        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return false; }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public class GUILayout
    {
        public class HorizontalScope : System.IDisposable
        {
            public HorizontalScope(params GUILayoutOption[] options) { }
            public void Dispose() { }
        }

        public class VerticalScope : System.IDisposable
        {
            public VerticalScope(params GUILayoutOption[] options) { }
            public void Dispose() { }
        }

        public class AreaScope : System.IDisposable
        {
            public AreaScope(Rect screenRect) { }
            public void Dispose() { }
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }

        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }

        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { return screenRect; }
    }

    public class GUILayoutUtility
    {
        public static Rect GetLastRect() { return new Rect(0f, 0f, 0f, 0f); }
    }
}
