using UnityEngine;

using System.Collections.Generic;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Abstract class implementing ICommandLine. Keeps a history of executed commands and hands execution to derived classes.
    /// </summary>
    public abstract class CommandLineBase : ICommandLine
    {
        /// <summary>
        /// Maximum history entries.
        /// </summary>
        public const int kMaxHistoryEntries = 100;

        /// <summary>
        /// List containing a history of previously executed commands.
        /// </summary>
        private static List<string> _history = new List<string>();

        /// <summary>
        /// Gets the history.
        /// </summary>
        /// <value>The history.</value>
        public List<string> History
        {
            // The list is static, so every CommandLineBase instance shares one history.
            get { return _history; }
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>The commands.</value>
        public virtual List<string> Commands
        {
            get { return CLI.Commands; }
        }

        /// <summary>
        /// Execute the specifed command with aruments.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        public void Execute(string arguments)
        {
            // Null or empty input is neither recorded nor executed.
            if (string.IsNullOrEmpty(arguments))
            {
                return;
            }

            // A command identical to the newest entry is executed but not stored again.
            if (_history.Count <= 0 || string.Compare(arguments, _history[_history.Count - 1]) != 0)
            {
                if (_history.Count >= kMaxHistoryEntries)
                {
                    // Trims so the list holds at most 100 entries after the Add. At 100 entries,
                    // one oldest entry is removed, leaving 99.
                    _history.RemoveRange(0, (_history.Count - kMaxHistoryEntries + 1));
                }

                _history.Add(arguments);
            }

            OnExecute(arguments);
        }

        /// <summary>
        /// Method must be implemented to execute a command, reciving the command and its arguments.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        protected abstract void OnExecute(string arguments);
    }
}
