/*
 * Four processing states for a bundle; the default value is Initializing.
 */
namespace Lorrorio.ContentManager
{
	public enum BundleState
	{
		Initializing,
		InProgress,
		Failure,
		Success
	}
}
