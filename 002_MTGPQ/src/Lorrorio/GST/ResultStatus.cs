/*
 * Outcome codes passed to purchase callbacks, with explicit values; Success is zero and the
 * default.
 */
namespace Lorrorio.GST
{
	public enum ResultStatus
	{
		Success = 0,
		Failure = 1,
		UserCancelled = 2,
		NotLoggedIn = 3,
		AlreadyOwned = 4,
	}
}
