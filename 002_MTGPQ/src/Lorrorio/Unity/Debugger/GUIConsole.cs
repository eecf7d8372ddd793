/*
 * Runs the in-game debug console window. Awake registers the console commands and buttons, creates
 * a LocalCommandLine, and creates a Console that it hands to UnityConsoleAppender, so Unity log
 * messages collect in it from then on. Update toggles visibility from corner touches, and OnGUI
 * toggles it with the toggle key. While visible, OnGUI lays out a GUILayout.Window whose callback
 * draws the log entries through ConsoleDrawer inside a scroll view and then the input line through
 * CommandLineDrawer. Scroll, snap and focus state is shared between these IMGUI passes through
 * fields.
 */
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    public class GUIConsole : GUIScrollWindowBase
    {
        /// <summary>
        /// The window id passed to GUILayout.Window on every frame.
        /// </summary>
        public const int kConsoleWindowID = 0;

        [SerializeField]
        private GUISkin _skin;

        /// <summary>
        /// Chooses the touch gesture in Update: when true, a touch on all corners toggles at once;
        /// when false, the bottom-right corner must be held for more than two seconds.
        /// </summary>
        [SerializeField, Tooltip("Only use on mobile platforms")]
        private bool _multiTouch = false;

        public KeyCode toggle = KeyCode.F1;

        private int _historyIndex;
        private bool _autocomplete;
        private bool _snapToEndOfInput;
        private GUI.WindowFunction _windowFunction;
        private Vector2 _layoutScroll;
        private float _scrollHeight;
        /// <summary>
        /// Set after a touch gesture toggles the window. While set, Update ignores further gestures
        /// until enough fingers lift, so one long press toggles only once.
        /// </summary>
        private bool _touchInputConsumed;
        private float _touchTime;
        private IConsole _console;
        private ICommandLine _commandLine;
        
        /// <summary>
        /// When true, each Layout pass forces the scroll to the end. The mouse wheel or a drag
        /// clears it, and any change to the input text sets it again.
        /// </summary>
        private bool _snapToLatest = true;
        private string _input = string.Empty;
        private readonly GUILayoutOption[] _emptyOptions = new GUILayoutOption[0];
        private bool _wrapContent = true;

        public bool isVisible
        {
            get { return _visible; }
        }

        public bool SnapToLatest
        {
            get { return _snapToLatest; }
            set { _snapToLatest = value; }
        }

        [CLISetProperty("Console.WrapContent", "Toggle the wrapping of text")]
        public bool WrapContent
        {
            get { return _wrapContent; }
            set { _wrapContent = value; }
        }

        /// <summary>
        /// Replacing the input from outside also cancels autocomplete and snaps the log back to the
        /// latest entries.
        /// </summary>
        public void SetInput(string str)
        {
            _input = str;
            _autocomplete = false;
            _snapToLatest = true;
        }

        private void Awake()
        {
            CommandPanel.RegisterButton("Clear", "console.clear");
            CommandPanel.RegisterButton("Filter/Info", "toggle.info");
            CommandPanel.RegisterButton("Filter/Warning", "toggle.warning");
            CommandPanel.RegisterButton("Filter/Error", "toggle.error");
            CommandPanel.RegisterButton("Filter/Exception", "toggle.exception");

            // Besides hiding this window, the close command hides a GUIButtons object if one
            // exists in the scene.
            CLI.RegisterCommand("console.close", (argv) =>
            {
                SetVisible(false);

                // If gui console is the only visible GUI, close the
                // Gui buttons as well
                var guiButtons = FindObjectOfType<GUIButtons>();
                if (null != guiButtons)
                {
                    guiButtons.SetVisible(false);
                }

                return "Closed GUIs";
            }, "Closes the console GUI", null);

            CommandPanel.RegisterButton("close", "console.close");
            
            RegisterWithSharedGUI();

            // The skin falls back in stages: the serialized skin, then the shared debugger skin
            // here, then the "Skin_Console" resource in Start, then GUI.skin in OnGUI. Each later
            // step runs only if the earlier ones left it null.
            if (null == _skin)
                _skin = GetSharedSkin();

            _commandLine = new LocalCommandLine();
            _console = CreateConsole();
            // Stores the method group in a delegate once, so the GUILayout.Window call each frame
            // reuses this delegate instead of creating a new one.
            _windowFunction = WindowCallback;
        }

        private void OnDestroy()
        {
            CommandPanel.UnregisterButton("Clear");
            UnregisterFromSharedGUI();
        }

        private void Start()
        {
            if (null == _skin)
                _skin = Resources.Load<GUISkin>("Skin_Console");
        }

        private void Update()
        {
            // Touch support
            if (!_touchInputConsumed)
            {
                if (_multiTouch)
                {
                    if (GUIInput.GetCornerTouch(Corners.All))
                    {
                        SetVisible(!_visible);
                        _touchInputConsumed = true;
                    }
                }
                else if (GUIInput.GetCornerTouch(Corners.BottomRight))
                {
                    // Uses unscaled time, so the hold still counts when Time.timeScale is 0. At 60
                    // fps, the hold needs 121 consecutive frames to pass 2 seconds; lifting early
                    // resets the count through the else branch.
                    _touchTime += Time.unscaledDeltaTime;
                    if (_touchTime > 2f)
                    {
                        SetVisible(!_visible);
                        _touchInputConsumed = true;
			            _touchTime = 0f;
                    }
                }
                else
                    _touchTime = 0f;
            }
            else
            {
                if (_multiTouch)
                {
                    // In multi-touch mode, the gesture re-arms once fewer than four fingers are
                    // down. In single-touch mode, all fingers must lift.
                    if (Input.touchCount < 4)
                        _touchInputConsumed = false;
                }
                else 
                {
                    if (Input.touchCount < 1)
                    {
                        _touchInputConsumed = false;
                        _touchTime = 0f;
                    }
                }
            }
        }

        private void OnGUI()
        {
            if (!_skin)
                _skin = GUI.skin;

            // Sets word wrap on the skin's label style object itself, so anything else drawing
            // with this skin instance (possibly the shared one) sees the same setting.
            _skin.label.wordWrap = _wrapContent;
            GUI.skin = _skin;

            // get the console window
            if (_visible)
            {
                // Focus is recomputed only on a left mouse-down: pressing inside the window
                // focuses it, and pressing outside it unfocuses it.
                if (Event.current.button == 0 && Event.current.type == EventType.MouseDown)
                    _focused = _windowRect.Contains(DebuggerSharedGUI.MousePosition);

                DrawGUIConsoleWindow();
            }
            else
                _focused = false;

            // check for any key presses to activate the console
            if (Event.current.type == EventType.KeyDown && Event.current.keyCode == toggle)
            {
                SetVisible(!_visible);

                // Prevent the text from scrolling down when the layouts
                // are refreshed
                _layoutScroll = _scroll;
            }
        }

        private void DrawGUIConsoleWindow()
        {
            // In portrait, the window fills the lower 65% of the screen; for 1080x1920, y = 672
            // and the height is 1248. In landscape, it spans the full height and leaves a
            // 284-pixel strip on the right.
            if (Screen.width < Screen.height)
            {
                float y = Screen.height*0.35f;
                _windowRect = new Rect(0, y, Screen.width, Screen.height - y);
            }
            else
                _windowRect = new Rect(0, 0, Screen.width - 284, Screen.height);

            // The rect returned here is kept, but the next call recomputes it from the screen
            // size, so the window cannot keep a moved or resized rect between frames.
            _windowRect = GUILayout.Window(kConsoleWindowID, _windowRect, _windowFunction, gameObject.name, _emptyOptions);
        }

        /// <summary>
        /// When the GUI Console window is active
        /// </summary>
        void WindowCallback(int id)
        {
            Event e = Event.current;

            if (e.type == EventType.ScrollWheel) _snapToLatest = false;

            _scroll = GUILayout.BeginScrollView(_scroll, _emptyOptions);
            // Must run after BeginScrollView so that drag scrolling adjusts _scroll for this
            // frame. A resulting drag sets _scrolling, which is checked next.
            ViewScroll();

            if (_scrolling) _snapToLatest = false;

            // IMGUI runs the Layout pass and then later event passes. Capturing the scroll only
            // during Layout gives ConsoleDrawer the same position in every pass, so it decides the
            // same visible rows each time and the layout stays consistent.
            if (e.type == EventType.Layout)
                _layoutScroll = _scroll;

            // ReSharper disable once RedundantAssignment
            ConsoleDrawer.Draw(_console, _skin.label, _layoutScroll, _windowRect, out _scrollHeight);

            // _scrollHeight is the content height minus the window height. Adding the window
            // height gives the full content height, which puts the view at the end. For example,
            // with 3000 px of content and an 800 px window, _scrollHeight is 2200 and scroll.y
            // becomes 3000.
            if (_snapToLatest && e.type == EventType.Layout) _scroll.y = _windowRect.height + _scrollHeight;

            GUILayout.EndScrollView();

            // Prevent the open key from being entered into the window text field
            if (e.type == EventType.KeyDown && e.keyCode == toggle)
            {
                _focused = false;

                GUI.FocusControl(string.Empty);
            }

            // CommandLineDrawer returns the possibly edited text and updates the history and
            // autocomplete state through ref. Any change to the text re-enables snapping to the
            // latest output.
            string newInput = CommandLineDrawer.Draw(_commandLine, _input, ref _historyIndex, ref _autocomplete, ref _snapToEndOfInput);
            if (!string.Equals(newInput, _input))
            {
                _input = newInput;
                _snapToLatest = true;
            }

            // The input field gets keyboard focus only while the window is focused and the pointer
            // is inside it.
            if (_focused && _windowRect.Contains(DebuggerSharedGUI.MousePosition))
                CommandLineDrawer.Focus();
        }

        IConsole CreateConsole()
        {
            var console = new Console();
            // This makes the new Console the appender's only target, replacing any console set
            // before, and logs an attach message into it.
            UnityConsoleAppender.SetConsole(console);
            return console;
        }

        #region GUIDebugger Commands
        [CLICommand("console.clear", "Clear the console GUI")]
        string CommandClear(string[] argv)
        {
            _console.Clear();
            return "Cleared console GUI";
        }

        [CLICommand("toggle.info", "Toggles info logs visibility"), CommandButton("info", "toggle.info")]
        private string CommandToggleInfo(string[] argv)
        {
            // XOR flips only the Info bit. The default filter includes Info, so the first call
            // hides info entries and a second call shows them again. The other toggle commands
            // below work the same way with their own bit.
            _console.EventTypeFilter ^= ConsoleEventType.Info;
            return string.Empty;
        }

        [CLICommand("toggle.warning", "Toggles warning logs visibility")]
        private string CommandToggleWarning(string[] argv)
        {
            _console.EventTypeFilter ^= ConsoleEventType.Warning;
            return string.Empty;
        }

        [CLICommand("toggle.error", "Toggles error logs visibility")]
        private string CommandToggleError(string[] argv)
        {
            _console.EventTypeFilter ^= ConsoleEventType.Error;
            return string.Empty;
        }

        [CLICommand("toggle.exception", "Toggles info logs visibility")]
        private string CommandToggleException(string[] argv)
        {
            _console.EventTypeFilter ^= ConsoleEventType.Exception;
            return string.Empty;
        }
        #endregion
    }
}
