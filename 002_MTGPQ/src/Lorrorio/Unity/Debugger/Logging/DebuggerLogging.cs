using UnityEngine;

namespace Lorrorio.Unity.Debugger.Logging
{
	/// <summary>
	/// All calls go through Unity's Debug log, so UnityConsoleAppender receives them. The logger
	/// argument is not used in these bodies.
	/// </summary>
	public static class DebuggerLogging
	{
		private const string _kDefaultLogger = "Debugger";

		/// <summary>
		/// Log a message with information log level
		/// </summary>
		public static void LogInfo(string message)
		{
			LogInfo(null, message);
		}

		/// <summary>
		/// Log a message with information log level
		/// </summary>
		public static void LogInfo(string logger, string message)
		{
			Debug.Log(message);
		}

		/// <summary>
		/// Log a message with warning log level
		/// </summary>
		public static void LogWarn(string message)
		{
			LogWarn(null, message);
		}

		/// <summary>
		/// Log a message with warning log level
		/// </summary>
		public static void LogWarn(string logger, string message)
		{
			Debug.LogWarning(message);
		}

		/// <summary>
		/// Log a message with error log level
		/// </summary>
		public static void LogError(string message)
		{
			LogError(null, message);
		}

		/// <summary>
		/// Log a message with error log level
		/// </summary>
		public static void LogError(string logger, string message)
		{
			Debug.LogError(message);
		}

        /// <summary>
        /// Log a message to command input channel (debugger)
        /// </summary>
        public static void LogCmdIn(string message)
        {
            LogCmdIn(null, message);
        }

        /// <summary>
        /// Log a message to command input channel (debugger)
        /// </summary>
        public static void LogCmdIn(string logger, string message)
        {
            // Sent through Debug.Log, so the appender maps this to Info, not Input. It is marked
            // only by the "[CMD-IN]" text.
            Debug.Log("[CMD-IN] " + message);
        }

        /// <summary>
        /// Log a message to command output channel (debugger)
        /// </summary>
        public static void LogCmdOut(string message)
        {
            LogCmdOut(null, message);
        }

        /// <summary>
        /// Log a message to command output channel (debugger)
        /// </summary>
        public static void LogCmdOut(string logger, string message)
        {
            // Sent through Debug.Log, so the appender maps this to Info, not Output. It is marked
            // only by the "[CMD-OUT]" text.
            Debug.Log("[CMD-OUT] " + message);
        }
    }
}
