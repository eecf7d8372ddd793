/*
 * Command line contract that keeps a history list and a command list, and executes an argument
 * string.
 */
using System.Collections.Generic;

namespace Lorrorio.Unity.Debugger
{
    public interface ICommandLine
    {
        List<string> History { get; }

        List<string> Commands { get; }

        void Execute(string arguments);
    }
}
