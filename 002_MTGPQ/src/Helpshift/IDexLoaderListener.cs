/*
 * Listener contract with one parameterless callback, onDexLoaded, for implementers to provide.
 */
namespace Helpshift
{
	public interface IDexLoaderListener
	{
		void onDexLoaded ();
	}
}
