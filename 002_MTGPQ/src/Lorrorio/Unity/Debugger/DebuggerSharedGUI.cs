using System.Collections.Generic;
using Lorrorio.Unity.Debugger;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Put stuff in here that can be accessed by all other gui components.
    /// </summary>
    public static class DebuggerSharedGUI
    {
        /// <summary>
        /// List of registered windows.
        /// </summary>
        private static List<GUIScrollWindowBase> _registeredWindows = new List<GUIScrollWindowBase>();

        private static GUISkin _sharedSkin;

        /// <summary>
        /// Sets the debugger skin.
        /// </summary>
        /// <param name="skin">Skin.</param>
        public static void SetSharedSkin(GUISkin skin)
        {
            // Stores a copy, so later edits to the passed asset do not reach the shared skin. Null
            // is ignored and keeps the previous skin.
            if (null != skin)
            {
                _sharedSkin = Object.Instantiate(skin);
            }
        }

        /// <summary>
        /// Gets a skin instance if shared skin is defined.
        /// </summary>
        /// <returns>The skin instance.</returns>
        public static GUISkin GetSkinInstance()
        {
            // Returns a new copy on every call, so each window can change its skin without
            // affecting others. Returns null when no shared skin was set.
            if (null == _sharedSkin)
            {
                return null;
            }

            return Object.Instantiate(_sharedSkin);
        }

        /// <summary>
        /// Returns a Vector2 containing the mouse position.
        /// </summary>
        /// <value>The mouse position.</value>
        public static Vector2 MousePosition
        {
            // Input.mousePosition has its origin at the bottom-left, while GUI uses the top-left,
            // so y is flipped.
            get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
        }


        /// <summary>
        /// Registers the GUI window.
        /// </summary>
        /// <param name="window">Window.</param>
        public static void RegisterGUIWindow(GUIScrollWindowBase window)
        {
            // Duplicates are refused so each window is hit-tested once.
            if (_registeredWindows.Contains(window))
            {
                Debug.LogWarning(string.Format("This window has already been registered."), window);
                return;
            }

            _registeredWindows.Add(window);
        }

        /// <summary>
        /// Unregisters the GUI window.
        /// </summary>
        /// <param name="window">Window.</param>
        public static void UnRegisterGUIWindow(GUIScrollWindowBase window)
        {
            if (!_registeredWindows.Contains(window))
            {
                Debug.LogWarning(string.Format("This window has not been registed."), window);
                return;
            }

            _registeredWindows.Remove(window);
        }

        /// <summary>
        /// Gets whether or not the input point is within any registed GUI Window.
        /// </summary>
        /// <param name="point">Point.</param>
        public static bool IsPointInGUI(Vector2 point)
        {
            // Hit windows from newest-to-oldest, removing invalid/dead ones while we're here
            for (int i = _registeredWindows.Count - 1; i >= 0; i--)
            {
                // Unity's == reports destroyed windows as null, so they are pruned here even if
                // they were never unregistered.
                if (null == _registeredWindows[i])
                {
                    _registeredWindows.RemoveAt(i);
                    continue;
                }

                if (_registeredWindows[i].visible)
                {
                    if (_registeredWindows[i].windowRect.Contains(point))
                    {
                        // We could also include the focus flag in here to check hit-detection, but current behaviour feels more intuative.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// argv[0] is the command word. "show" or "hide" forces the state; with no argument, or
        /// neither flag, the component is toggled.
        /// </summary>
        public static string CommandShowHide<T>(string[] argv) where T : MonoBehaviour
        {
            if (argv.Length >= 2)
            {
                ArgumentParser parser = new ArgumentParser();
                parser.AddFlag("show");
                parser.AddFlag("hide");
                parser.ParseArgs(argv);

                if (parser.GetFlag("show"))
                {
                    Show<T>();

                    return ( typeof(T).ToString() + " enabled");
                }
                else if (parser.GetFlag("hide"))
                {
                    Hide<T>();

                    return (typeof(T).ToString() + " disabled");
                }
            }

            if (!IsVisible<T>())
            {
                Show<T>();
                return (typeof(T).ToString() + " enabled");
            }

            Hide<T>();

            return (typeof(T).ToString() + " disabled");
        }

        private static bool IsVisible<T>() where T : MonoBehaviour
        {
            // Requires a Debugger in the scene; otherwise FindObjectOfType returns null and this
            // line throws.
            T gui = UnityEngine.Object.FindObjectOfType<Debugger>().GetComponent<T>();
            return (gui != null && gui.enabled);
        }

        private static void Show<T>() where T : MonoBehaviour
        {
            GameObject debuggerGo = UnityEngine.Object.FindObjectOfType<Debugger>().gameObject;
            T gui = debuggerGo.GetComponent<T>();
            if (null == gui)
            {
                debuggerGo.AddComponent<T>();
            }
            else if (!gui.enabled)
            {
                gui.enabled = true;
            }
        }

        private static void Hide<T>() where T : MonoBehaviour
        {
            T gui = UnityEngine.Object.FindObjectOfType<Debugger>().GetComponent<T>();
            if (null != gui)
            {
                // The component is destroyed rather than disabled, so the next Show adds a fresh
                // one.
                UnityEngine.Object.DestroyImmediate(gui);
            }
        }
    }
}
