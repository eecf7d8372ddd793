/*
 * Holds one console log line: its message, its stack trace, its type and a per-entry flag that
 * ConsoleDrawer flips when the entry is clicked to show or hide the trace.
 */
namespace Lorrorio.Unity.Debugger
{
    public class ConsoleEvent : IConsoleEvent
    {
        #region Variables

        private string _message;
        private string _stackTrace;
        private ConsoleEventType _type;
        /// <summary>
        /// Starts false, so new entries are drawn collapsed. ConsoleDrawer also resets it to false
        /// whenever the entry scrolls out of view.
        /// </summary>
        private bool _showStackTrace;

        #endregion

        #region Constructors

        public ConsoleEvent(string message, string stackTrace, ConsoleEventType type)
        {
            _message        = message;
            _stackTrace     = stackTrace;
            _type           = type;
        }

        #endregion

        #region Properties

        public string Message
        {
            get { return _message; }
        }

        public string MessageShort
        {
            // Splits on '\n' and returns the first piece, so "Boom\nat Foo()" gives "Boom". A
            // "\r\n" ending leaves a trailing '\r', and a null message throws.
            get { return _message.Split('\n')[0]; }
        }

        public string StackTrace
        {
            get { return _stackTrace; }
        }

        public ConsoleEventType Type
        {
            get { return _type; }
        }

        public bool ShowStackTrace
        {
            get { return _showStackTrace; }
            set { _showStackTrace = value; }
        }

        #endregion 
    }
}
