using System.Collections.Generic;


using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Gui buttons window for bookmarking often used commands.
    /// 
    /// <code>
    /// // Example of executing a command when a button is pressed:
    /// if (GUILayout.Button("Button Label"))
    /// {
    ///     GUIConsole gui = UnityEngine.Object.FindObjectOfType<GUIConsole>();
    ///     gui.commandLine.Execute("/echo \"example command\"");
    /// }
    /// </code>
    /// </summary>
    public class GUIButtons : GUIScrollWindowBase
    {
        /// <summary>
        /// The button window ID.
        /// </summary>
        public const int kButtonWindowID = 1;

        /// <summary>
        /// The toggle visibility key.
        /// </summary>
        public KeyCode toggle = KeyCode.F1;

        /// <summary>
        /// GUI skin.
        /// </summary>
        [SerializeField]
        private GUISkin skin;

        /// <summary>
        /// Enables multi touch visibility toggle.
        /// </summary>
        [SerializeField, Tooltip("Only use on mobile platforms")]
        private bool _multiTouch;

        /// <summary>
        /// Flag for preventing hide/show cycling.
        /// </summary>
        private bool _touchInputConsumed;

        /// <summary>
        /// Time the corner has been held down.
        /// </summary>
        private float _touchTime;

        private ICommandLine _commandLine;

        private CommandPanel.Group _group;

        /// <summary>
        /// Called when the script instance is being loaded.
        /// </summary>
        private void Awake()
        {
            // Registers so DebuggerSharedGUI.IsPointInGUI counts this window; OnDestroy undoes it.
            RegisterWithSharedGUI();
            if (null == skin)
            {
                // Skin fallback order: the serialized skin, then the shared skin copy here, then
                // the Resources asset in Start.
                skin = GetSharedSkin();
            }
        }

        /// <summary>
        /// Start this instance and load the GUI skin if it wasn't specified.
        /// </summary>
        private void Start()
        {
            if (null == skin)
            {
                skin = Resources.Load<GUISkin>("HiberDebugger/guiskin_console");
            }

            // This is its own command line, but CommandLineBase history is static, so button runs
            // appear in the shared history.
            _commandLine = new LocalCommandLine();
        }

        /// <summary>
        /// OnDestroy is called when the MonoBehaviour will be destroyed
        /// </summary>
        private void OnDestroy()
        {
            UnregisterFromSharedGUI();
        }

        /// <summary>
        /// Update this instance and handles touch input.
        /// </summary>
        private void Update()
        {
            // _touchInputConsumed blocks repeat toggles until the gesture is released: fewer than
            // 4 touches in multi-touch mode, no touches otherwise.
            if (!_touchInputConsumed)
            {
                if (_multiTouch)
                {
                    // Every corner in the Corners.All mask must be touched at once.
                    if (GUIInput.GetCornerTouch(Corners.All))
                    {
                        SetVisible(!_visible);
                        _touchInputConsumed = true;
                    }
                }
                else
                {
                    if (GUIInput.GetCornerTouch(Corners.BottomRight))
                    {
                        // Uses unscaled time, so the 2-second hold still works while
                        // Time.timeScale is 0. Lifting the finger resets the count.
                        _touchTime += Time.unscaledDeltaTime;
                        if (_touchTime > 2f)
                        {
                            SetVisible(!_visible);
                            _touchInputConsumed = true;
                            _touchTime = 0f;
                        }
                    }
                    else
                    {
                        _touchTime = 0f;
                    }
                }
            }
            else
            {
                if (_multiTouch)
                {
                    if (Input.touchCount < 4)
                    {
                        _touchInputConsumed = false;
                    }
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

        /// <summary>
        /// Override of MonoBehaviour.OnGUI. Handles rendering of the GUI.
        /// </summary>
        private void OnGUI()
        {
            if (skin)
            {
                GUI.skin = skin;
            }

            if (_visible)
            {
                if (Event.current.button == 0 && Event.current.type == EventType.MouseDown)
                {
                    // Focus follows the last left click: a click inside the window sets it, a
                    // click outside clears it.
                    _focused = _windowRect.Contains(DebuggerSharedGUI.MousePosition);
                }

                DrawGUIButtonWindow();
            }
            else
            {
                _focused = false;
            }

            // The toggle key is checked even while the window is hidden, so it can reopen it.
            if (Event.current.type == EventType.KeyDown && Event.current.keyCode == toggle)
            {
                SetVisible(!_visible);
            }
        }

        #region Window drawing

        /// <summary>
        /// Draws the GUI button window.
        /// </summary>
        private void DrawGUIButtonWindow()
        {
            // The rect is recomputed every frame. Portrait uses the top 35% at full width;
            // landscape uses a 284-pixel strip on the right edge. Any drag from the previous frame
            // is overwritten.
            if (Screen.width < Screen.height) // Potrait mode
            {
                _windowRect = new Rect(0f, 0f, Screen.width, Screen.height * 0.35f);
            }
            else // Landscape mode
            {
                _windowRect = new Rect(Screen.width - 284, 0, 284, Screen.height);
            }

            _windowRect = GUILayout.Window(kButtonWindowID, _windowRect, WindowCallback, "Buttons");
        }
        #endregion

        /// <summary>
        /// Window callbakc 
        /// </summary>
        /// <param name="id">Window Identifier</param>
        private void WindowCallback(int id)
        {
            // Button height is 10% of screen height; for example, 1080 pixels gives 108.
            float _height = Screen.height * 0.1f;
            _scroll = GUILayout.BeginScrollView(_scroll);
            {
                ViewScroll();
                
                // Starts at the root on the first draw; after that, the current group persists
                // between frames.
                if (_group == null)
                    _group = CommandPanel.GetRoot();

                GUILayout.Box(_group.path);
                if (_group.parent != null)
                {
                    if (GUILayout.Button("..", GUILayout.Height(_height)))
                    {
                        _group = _group.parent;
                    }
                }

                for (int i = 0; i < _group.children.Count; ++i)
                {
                    GUI.contentColor = ColorConverter.HexToRGB("89AFFF");
                    if (GUILayout.Button(_group.children[i].name, GUILayout.Height(_height)))
                    {
                        _group = _group.children[i];
                    }
                }
                
                // Keys are copied into a list so they can be indexed in a for loop; Dictionary
                // keys cannot be indexed.
                List<string> cmds = new List<string>(_group.commands.Keys);
                for (int i = 0; i < cmds.Count; ++i)
                {
                    GUI.contentColor = Color.green;
                    if (GUILayout.Button(cmds[i], GUILayout.Height(_height)))
                    {
                        _commandLine.Execute(_group.commands[cmds[i]]);
                        // Requires a GUIConsole in the scene; otherwise FindObjectOfType returns
                        // null and this line throws.
                        UnityEngine.Object.FindObjectOfType<GUIConsole>().SnapToLatest = true;
                    }
                }
                
                GUI.contentColor = Color.white;
            }
            GUILayout.EndScrollView();
        }
    }
}
