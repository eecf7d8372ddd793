#region Usings

using System.Collections.Generic;

#endregion

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// In-memory log that holds at most kMaxLogEntries events and drops the oldest first.
    /// </summary>
    public class Console : IConsole
    {
        public const int kMaxLogEntries = 1000;

        #region Variables

        /// <summary>
        /// Holds the events
        /// </summary>
        private List<IConsoleEvent> _events = new List<IConsoleEvent>();

        /// <summary>
        /// Holds the filter for the log types that should be displayed 
        /// </summary>
        private ConsoleEventType _filter =
            ConsoleEventType.Error |
            ConsoleEventType.Assert |
            ConsoleEventType.Warning |
            ConsoleEventType.Info |
            ConsoleEventType.Exception |
            ConsoleEventType.Debug |
            ConsoleEventType.Input |
            ConsoleEventType.Output |
            ConsoleEventType.Local;

        #endregion

        #region Properties

        /// <summary>
        /// The default filter has every flag except None, so None events stay hidden until the
        /// filter is changed.
        /// </summary>
        public ConsoleEventType EventTypeFilter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        public List<IConsoleEvent> Events
        {
            get { return _events; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removing before adding keeps Count at or below kMaxLogEntries. RemoveAt(0) shifts the
        /// whole list, so each log at capacity costs O(n).
        /// </summary>
        public void Log(IConsoleEvent consoleEvent)
        {
            // make sure we're not logging too many entries
            if (_events.Count >= kMaxLogEntries)
                _events.RemoveAt(0);

            _events.Add(consoleEvent);
        }

        public void Log(string message)
        {
            // make sure we're not logging too many entries
            if (_events.Count >= kMaxLogEntries)
                _events.RemoveAt(0);

            // Plain messages become Local events with an empty stack trace, so they never get a
            // stack-trace toggle.
            _events.Add(new ConsoleEvent(message, string.Empty, ConsoleEventType.Local));
        }

        public void Clear()
        {
            _events.Clear();
        }

        #endregion
    }
}
