using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Unity.Debugger {
    /// <summary>
    /// This class holds code to actually draw the console using the IMGUI.
    /// </summary>
    /// <remarks>
    /// Basically, we use the same code twice, once to calculate the containers size,
    /// and another to draw it, this class avoids repeating code.
    /// </remarks>
    public static class ConsoleDrawer {
        private const float _kPadding = 15f;

        /// <summary>
        /// Shared empty options array, so no array is allocated per label per frame.
        /// </summary>
        private static readonly GUILayoutOption[] _emptyOptions = new GUILayoutOption[0];

        /// <summary>
        /// Draw the console.
        /// </summary>
        /// <param name="console">The console.</param>
        /// <param name="style">The style to use for text.</param>
        /// <param name="scrollPos">The scroll position.</param>
        /// <param name="windowRect">The window rect.</param>
        public static void Draw(IConsole console, GUIStyle style, Vector2 scrollPos, Rect windowRect, out float height) {
            // get the number of lines
            float lineHeight = style.CalcHeight(new GUIContent(string.Empty), 100f);

            // check for quick keys before we do anything
            Event e = Event.current;
            // Ctrl+L clears the log. This is checked on every GUI event passed in, not only on
            // KeyDown.
            if (e.control && e.keyCode == KeyCode.L) {
                console.Clear();
            }

            // shortcut the events list
            List<IConsoleEvent> events = console.Events;
            ConsoleEventType filter = console.EventTypeFilter;

            // initialize the height of the console
            height = 0;
            // space holds the height of rows that are skipped because they are off screen. It is
            // emitted as a single GUILayout.Space, so the scroll content keeps its full height
            // while only visible rows are drawn.
            float space = 0;

            // go through all the messages and see which ones we should show
            for (int i = 0; i < events.Count; ++i) {
                // get the console at this event
                IConsoleEvent ce = events[i];

                // check if we should show this message or not
                if ((ce.Type & filter) == 0)
                    continue;

                // set the color for this type
                GUI.color = ce.Type.GetColor();

                // check if this message will be seen
                Vector2 visibleArea = new Vector2(scrollPos.y - _kPadding, scrollPos.y + windowRect.height + _kPadding);

                // A row is skipped when it lies outside the window plus _kPadding on each side.
                // scrollPos must be the same in the Layout and Repaint passes, or the two passes
                // would emit different controls.
                if ((height + space < visibleArea.x || height + space + lineHeight > visibleArea.y)) {
                    // hide the stack trace, and mark the space needed to display this message as a space
                    ce.ShowStackTrace = false;
                    // Off-screen rows are counted as one line. Collapsing the stack trace above
                    // keeps that assumption true when the row scrolls back in.
                    space += lineHeight;

                    continue;
                }

                // check if we can show this event we stack trace
                if (ce.Type.CanShowStackTrace()) {
                    // if we have a space, display it as a space
                    if (space > 0) {
                        // Flush the pending space before a visible row, so that the row lands at
                        // the y position the visibility test assumed.
                        GUILayout.Space(space);
                        height += space;
                        space = 0;
                    }

                    // and display the message
                    Rect r = new Rect();
                    if (ce.ShowStackTrace) {
                        // display the full message
                        GUILayout.Label(string.Format("{0} {1}", ce.Type.GetPrefix(), ce.Message), style, _emptyOptions);
                    
                        // get the rect, so we can draw a button over it (looks best!)
                        r = GUILayoutUtility.GetLastRect();

                        // draw the stack trace
                        GUILayout.BeginHorizontal(_emptyOptions);
                        GUILayout.Space(20);
                        GUILayout.Label(ce.StackTrace, style, _emptyOptions);

                        // set height of rect
                        r.yMax = GUILayoutUtility.GetLastRect().yMax;
                        GUILayout.EndHorizontal();
                    } else {
                        // display the short message
                        GUILayout.Label(string.Format("{0} {1}", ce.Type.GetPrefix(), ce.MessageShort), style, _emptyOptions);

                        // get the rect, so we can draw a button over it (looks best!)
                        r = GUILayoutUtility.GetLastRect();
                    }

                    // stretch the rect to the edges of the screen
                    r.xMin = 0;
                    // Widen the invisible button to the full screen width, so that a click
                    // anywhere on the row toggles it.
                    r.xMax = Screen.width;

                    // add the height
                    height += r.height;

                    // check for button click
                    if (!string.IsNullOrEmpty(ce.StackTrace) && GUI.Button(r,GUIContent.none,GUIStyle.none)) {
                        // Only rows with a non-empty stack trace get a toggle button.
                        ce.ShowStackTrace = !ce.ShowStackTrace;
                    }
                } else {
                    // if we have a space, display it as a space
                    if (space > 0) {
                        GUILayout.Space(space);
                        height += space;
                        space = 0;
                    }
                
                    // show the event
                    GUILayout.Label(string.Format("{0} {1}", ce.Type.GetPrefix(), ce.MessageShort), style, _emptyOptions);

                    // add the height
                    height += lineHeight;
                }
            }

            // make sure the height is adjusted to any space we may have at the end
            if (space > 0) {
                GUILayout.Space(space);
                height += space;
            }

            // The result is the scroll extent beyond the window. For example, 1200 of content in
            // an 800-high window gives 400, and content shorter than the window gives 0.
            height = Mathf.Max(0, height - windowRect.height);
            GUI.color = Color.white;
        }

    }
}
