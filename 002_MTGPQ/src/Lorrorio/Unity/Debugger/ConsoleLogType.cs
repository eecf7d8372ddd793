/*
 * Eight categories for tagging console entries, including command input and output.
 */
namespace Lorrorio.Unity.Debugger
{
	public enum ConsoleLogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
		Info,
		CommandInput,
		CommandOutput
	}
}
