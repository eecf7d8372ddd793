using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    // The root object of the debugger: the console's components (GUIConsole, GUIButtons) sit beside it.
    // It fills the button panel from the [CommandButton] members of the game, and registers the
    // [CLICommand]/[CLIProperty] members of the components beside it as commands they own.
    public class Debugger : MonoBehaviour
    {
        private void Awake()
        {
            CommandPanel.Init();
        }

        private void Start()
        {
            foreach (MonoBehaviour component in GetComponents<MonoBehaviour>())
            {
                CLI.RegisterAttributeCommands(component);
            }
        }
    }
}
