using System;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Describes the filter event types for the unity debugger
    /// </summary>
    [Flags]
    public enum ConsoleEventType
    {
        /// <summary>
        /// Flags: each member is one bit, so filters combine; for example, Error | Warning is 0x5.
        /// </summary>
        None = 0x0,
        Error = 0x1,
        Assert = 0x2,
        Warning = 0x4,
        Info = 0x8,
        Exception = 0x10,
        Debug = 0x20,
        Input = 0x40,
        Output = 0x80,
        Local = 0x100,
    }
}
