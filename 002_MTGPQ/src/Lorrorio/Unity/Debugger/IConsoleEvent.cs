/*
 * Read-only view of a console event, giving its message, short message, stack trace and type, plus
 * a settable stack-trace display flag.
 */
using System;

namespace Lorrorio.Unity.Debugger
{
    public interface IConsoleEvent
    {
        string Message { get; }

        string MessageShort { get; }

        string StackTrace { get; }

        ConsoleEventType Type { get; }

        bool ShowStackTrace { get; set; }
    }
}
