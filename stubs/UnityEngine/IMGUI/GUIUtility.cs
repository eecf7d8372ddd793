// Unity engine stand-in: IMGUI control state (keyboard focus id, one state object per type and control id) and the text editor state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIUtility
    {
        static readonly Dictionary<KeyValuePair<Type, int>, object> s_StateObjects = new Dictionary<KeyValuePair<Type, int>, object>();

        public static int keyboardControl { get; set; }

        public static object GetStateObject(Type t, int controlID)
        {
            KeyValuePair<Type, int> key = new KeyValuePair<Type, int>(t, controlID);
            object state;
            if (!s_StateObjects.TryGetValue(key, out state))
            {
                state = Activator.CreateInstance(t);
                s_StateObjects[key] = state;
            }
            return state;
        }
    }

    public class TextEditor
    {
        public int cursorIndex { get; set; }
        public int selectIndex { get; set; }

        public void SelectNone()
        {
            selectIndex = cursorIndex;
        }
    }
}
