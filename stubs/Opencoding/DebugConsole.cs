// Opencoding console, working replacement written from the game's calls: the console is shown or hidden.
namespace Opencoding.Console
{
    public static class DebugConsole
    {
        public static bool IsVisible { get; set; }
    }
}
