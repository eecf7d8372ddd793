using Lorrorio.Unity.Debugger.Logging;
using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Appends all the Unity messages to our console.
    /// </summary>
    /// <remarks>
    /// We should not attach to otherLogger directly, instead, we should
    /// use DebugLogging.cs (Lorrorio.Unity.Debugger.Logging) to trigger the logs.
    /// </remarks>
    public static class UnityConsoleAppender
    {
        /// <summary>
        /// Holds the console.
        /// </summary>
        private static IConsole _console;

        /// <summary>
        /// Static init.
        /// </summary>
        static UnityConsoleAppender()
        {
            // attach ourselves to the log events
            Application.logMessageReceived += MesageReceived;
        }

        /// <summary>
        /// Replaces any previous console. The attach notice goes straight to the console as a Local
        /// event, not through Unity's log. A null console throws here.
        /// </summary>
        public static void SetConsole(IConsole console)
        {
            // save the console
            _console = console;

            // notify that we're attached
            _console.Log("UnityConsoleAppender attached");
        }
        
        /// <summary>
        /// Called by other logger
        /// </summary>
        private static void MesageReceived(string message, string stackTrace, LogType type)
        {
            // make sure we have a console
            if (_console != null)
            {
                // create a new event and log it
                _console.Log(new ConsoleEvent(message, stackTrace, MapEventType(type)));
            }
        }

        /// <summary>
        /// Map the event type to its console equivalent
        /// </summary>
        /// <returns>The event type.</returns>
        /// <param name="logType">The Log message type.</param>
        private static ConsoleEventType MapEventType(LogType logType)
        {
            // switch on the enumeration
            switch (logType)
            {
                // This map decides which filter button hides each Unity log type.
                case LogType.Assert:    return ConsoleEventType.Assert;
                case LogType.Error:     return ConsoleEventType.Error;
                case LogType.Exception: return ConsoleEventType.Exception;
                case LogType.Log:       return ConsoleEventType.Info;
                case LogType.Warning:   return ConsoleEventType.Warning;
                // Any other LogType becomes None, which the default filter hides.
                default:                return ConsoleEventType.None;
            }
        }
    }
}
