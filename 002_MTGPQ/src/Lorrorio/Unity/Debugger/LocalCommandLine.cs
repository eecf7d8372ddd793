namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Local command line. Executes commands only on the local instance.
    /// </summary>
    public class LocalCommandLine : CommandLineBase
    {
        /// <summary>
        /// Executes the command specified by arguments.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        protected override void OnExecute(string arguments)
        {
            // History was already recorded by CommandLineBase.Execute; this only forwards the text
            // to CLI.Execute.
            CLI.Execute(arguments);
        }
    }
}
