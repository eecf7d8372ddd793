#region Usings

using System;
using UnityEngine;

#endregion

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The type of an event, in our case, all the log messages we got from Unity, plus local messages.
    /// </summary>
    [Flags]
    public enum ConsoleEventType
    {
        /// <summary>
        /// None is bit 0, not zero, so it is a real flag and can be filtered like any other.
        /// </summary>
        None    = 1 << 0,
        Error   = 1 << 1,
        Assert  = 1 << 2,
        Warning = 1 << 3,
        Info    = 1 << 4,
        Exception = 1 << 5,
        Debug   = 1 << 6,
        Input   = 1 << 7,
        Output  = 1 << 8,
        Local   = 1 << 9,
    }

    /// <summary>
    /// Extension helpers for console event type
    /// </summary>
    public static class ConsoleEventTypeExtenstions
    {
        /// <summary>
        /// Get the color for the event type
        /// </summary>
        public static Color GetColor(this ConsoleEventType type)
        {
            // Only single flag values match a case. A combined value falls through to white.
            switch (type)
            {
                case ConsoleEventType.Error:
                case ConsoleEventType.Assert:
                case ConsoleEventType.Exception:
                    return Color.red;

                case ConsoleEventType.Warning:
                    return Color.yellow;

                case ConsoleEventType.Debug:
                    return new Color(0.7f, 0.7f, 0.7f, 1f);

                case ConsoleEventType.Input:
                    return new Color(0.7f, 0.7f, 1f, 1f);

                case ConsoleEventType.Output:
                    return new Color(0.7f, 1f, 0.7f, 1f);

                case ConsoleEventType.Local:
                    return Color.gray;

                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// Check if we can show the stack stace for this type at all
        /// </summary>
        public static bool CanShowStackTrace(this ConsoleEventType type)
        {
            // Types that can show a stack trace are checked by exact value, so a combined flag
            // value counts as showable.
            return type != ConsoleEventType.Local &&
                   type != ConsoleEventType.Debug &&
                   type != ConsoleEventType.Input &&
                   type != ConsoleEventType.Output;
        }

        /// <summary>
        /// Returns the prefix for the type
        /// </summary>
        public static string GetPrefix(this ConsoleEventType type)
        {
            // Info and Local have no prefix, so the formatted line starts with a space.
            if (type == ConsoleEventType.Info || type == ConsoleEventType.Local)  return string.Empty;
            if (type == ConsoleEventType.Input)   return ">";
            if (type == ConsoleEventType.Output)  return "<";

            // Other types show their upper-cased name in brackets, for example Warning gives
            // "[WARNING]".
            return "[" + type.ToString().ToUpper() + "]";
        }
    }
}
