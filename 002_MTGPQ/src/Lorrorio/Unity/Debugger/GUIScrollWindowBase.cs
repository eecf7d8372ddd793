/*
 * Base for the debugger's IMGUI windows. It keeps the visibility and focus flags, mirrors
 * visibility onto an optional blocker object and registers the window with DebuggerSharedGUI. It
 * also provides drag-to-scroll and corner-resize helpers that subclasses call from inside their
 * window callbacks, so the helpers read Event.current for whatever pass is running.
 */
using System;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    public abstract class GUIScrollWindowBase : MonoBehaviour
    {
        public const float kScrollThreshold = 20f;

        /// <summary>
        /// When assigned, this object is activated and deactivated together with the window's
        /// visibility.
        /// </summary>
        [SerializeField]
        private GameObject blocker;

        protected Rect _windowRect;
        /// <summary>
        /// Vector2.zero doubles as "no drag started", so a press at exactly (0,0) is treated as no
        /// press.
        /// </summary>
        protected Vector2 _origin = Vector2.zero;
        protected Vector2 _scroll = Vector2.zero;

        protected bool _visible;
        protected bool _focused;
        protected bool _scrolling;
        private bool _resize;

        public Rect windowRect { get { return _windowRect; } }
        public bool visible { get { return _visible; } }

        public void SetVisible(bool b)
        {
            // Focus is granted only on a hidden-to-visible change. Calling SetVisible(true) on an
            // already visible window leaves focus as it is.
            if (!_visible && b)
                _focused = true;

            if (blocker)
                blocker.SetActive(b);

            _visible = b;
        }

        public void Show() { SetVisible(true); }
        public void Hide() { SetVisible(false); }

        protected void RegisterWithSharedGUI()
        {
            DebuggerSharedGUI.RegisterGUIWindow(this);
        }

        protected void UnregisterFromSharedGUI()
        {
            DebuggerSharedGUI.UnRegisterGUIWindow(this);
        }

        protected GUISkin GetSharedSkin()
        {
            return DebuggerSharedGUI.GetSkinInstance();
        }

        protected void ViewScroll()
        {
            Event e = Event.current;

            if (e.isMouse)
            {
                if (e.button == 0)
                {
                    if (e.type == EventType.MouseDown)
                    {
                        if (_windowRect.Contains(DebuggerSharedGUI.MousePosition))
                            _origin = e.mousePosition;
                        else
                            _origin = Vector2.zero;
                    }
                    else if (e.type == EventType.MouseUp)
                    {
                        // Consuming the mouse-up that ends a drag keeps controls under the pointer
                        // from treating it as a click.
                        if (_scrolling)
                        {
                            _scrolling = false;
                            e.Use();
                        }
                    }
                    else if (_origin != Vector2.zero)
                    {
                        // 400 is 20 squared, so a drag becomes a scroll once the pointer is more
                        // than 20 pixels from the press point. It stays a scroll until mouse-up,
                        // even if the pointer returns.
                        if ((e.mousePosition - _origin).sqrMagnitude > 400f)
                            _scrolling = true;

                        if (_scrolling)
                        {
                            _scroll.y += e.delta.y;
                            _scroll.x -= e.delta.x;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A 15x15 handle at the window's bottom-right corner starts a resize. Each drag then adds
        /// the mouse delta to the width and height with no minimum size, and mouse-up ends the
        /// resize.
        /// </summary>
        protected void ResizeConsole()
        {

            if (Event.current.button == 0)
            {
                if (Event.current.type == EventType.MouseDown)
                {
                    if (new Rect(_windowRect.xMax - 15f, _windowRect.yMax - 15f, 15f, 15f).Contains(Event.current.mousePosition))
                    {
                        _resize = true;
                        Event.current.Use();
                    }
                }

                if (_resize)
                {
                    if (Event.current.type == EventType.MouseDrag)
                    {
                        _windowRect.width += Event.current.delta.x;
                        _windowRect.height += Event.current.delta.y;

                        Event.current.Use();
                    }
                    else if (Event.current.type == EventType.MouseUp)
                        _resize = false;
                }
            }
        }
    }
}
