/*
 * Console contract that stores events behind a ConsoleEventType mask, logs either an event or a
 * plain message, and clears its events.
 */
using System.Collections.Generic;

namespace Lorrorio.Unity.Debugger
{
    public interface IConsole
    {
        ConsoleEventType EventTypeFilter { get; set; }

        List<IConsoleEvent> Events { get; }

        void Log(IConsoleEvent consoleEvent);

        void Log(string message);

        void Clear();
    }
}
