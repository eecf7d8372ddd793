/*
 * Draws the app's full build label in the bottom-left corner of the screen with immediate-mode
 * GUI, in non-release builds only. A load-time hook creates one persistent instance, and Awake
 * keeps the first instance as the shared static reference. Start registers a console command and a
 * panel button that turn the component on or off, and OnDestroy removes them again.
 */
using Lorrorio.Unity.Debugger;
using UnityEngine;
using UnityEngine.Serialization;

namespace Lorrorio.Unity.BuildTools {
    /// <summary>
    /// Simple singleton utility component that adds a small version watermark over the
    /// display. Automatically initializes itself in non-release builds.
    /// </summary>
    public class UIVersion : MonoBehaviour {
        private static UIVersion _instance;
        [SerializeField]
        [FormerlySerializedAs( "skin" )]
        private GUISkin _skin;
        private GUIStyle _style;
        private bool _commandsRegistered;
        private string _buildInfoLabel = "AppId-0.0.0.0+unknown.xxxxxxx.DEV";

        [RuntimeInitializeOnLoadMethod]
        private static void InitializeUIVersion() {
            // Returns early when an instance already exists or the build is a release build, so
            // release builds never get a watermark.
            if( _instance != null || BuildInfo.AppBuildIsRelease ) {
                return;
            }
            GameObject go = new GameObject( "UIVersion" );
            _instance = go.AddComponent<UIVersion>();
            DontDestroyOnLoad( go );
        }

        private void Awake() {
            if( _instance == null ) {
                _instance = this;
            }
            else if( _instance != this ) {
                // This removes only the duplicate component, not its GameObject. Its OnDestroy
                // leaves the static reference alone because that reference points elsewhere.
                Destroy( this );
            }
        }

        private void Start() {
            if( Application.isPlaying ) {
                RegsiterCommands();
            }
        }

        private void OnDestroy() {
            if( Application.isPlaying ) {
                UnregisterCommands();
            }
            if( _instance == this ) {
                _instance = null;
            }
        }

        private void RegsiterCommands() {
            // The flag stops a repeated call from registering the same command and button twice,
            // and it lets OnDestroy unregister only what was registered.
            if( !_commandsRegistered ) {
                CLI.RegisterCommand( "app.gui.version", ToggleVisibility, "Toggle the UIVersion [on/off]", null );
                CommandPanel.RegisterButton( "App/GUI/Version/Toggle GUI", "app.gui.version" );
                _commandsRegistered = true;
            }
        }

        private void UnregisterCommands() {
            if( _commandsRegistered ) {
                CLI.UnregisterCommand( "app.gui.version" );
                CommandPanel.UnregisterButton( "App/GUI/Version/Toggle GUI" );
                _commandsRegistered = false;
            }
        }

        private void OnEnable () {
            _style = new GUIStyle();
            _style.alignment = TextAnchor.MiddleLeft;
            _style.fontStyle = FontStyle.Bold;
            _style.normal.textColor = Color.white;
            // The label is refreshed on every enable. Until the first enable, the placeholder
            // label stays.
            _buildInfoLabel = BuildInfo.AppFullLabel;
        }

        private void OnGUI() {
            if( _skin ) {
                GUI.skin = _skin;
            }
            // The label is anchored bottom-left: on a 1080-pixel-high screen, the box spans y 1058
            // to 1080, starting 5 pixels from the left. Unity calls OnGUI only on enabled
            // components, so disabling the component hides the label.
            GUI.Label( new Rect( 5, Screen.height - 22, 75, 22 ), _buildInfoLabel, _style );
        }

        private string ToggleVisibility( string[] argv ) {
            ArgumentParser argp = new ArgumentParser();
            argp.AddFlag( "on" );
            argp.AddFlag( "off" );
            // A parse failure returns the error text and leaves visibility unchanged.
            if( !argp.ParseArgs( argv ) ) {
                return argp.ParseError;
            }
            // "on" is checked first, so passing both flags enables the label. With neither flag,
            // the current state flips.
            if( argp.GetFlag( "on" ) ) {
                this.enabled = true;
                return "UIVersion GUI is now enabled";
            }
            else if( argp.GetFlag( "off" ) ) {
                this.enabled = false;
                return "UIVersion GUI is now disabled";
            }
            else {
                this.enabled = !this.enabled;
                return string.Format( "UIVersion GUI is now {0}", this.enabled ? "enabled" : "disabled" );
            }
        }
    }
}
