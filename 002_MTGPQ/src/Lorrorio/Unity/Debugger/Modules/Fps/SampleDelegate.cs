/*
 * Callback that receives a sampled frames-per-second value.
 */
namespace Lorrorio.Unity.Debugger.Modules.Fps
{
	public delegate void SampleDelegate (float fps);
}
