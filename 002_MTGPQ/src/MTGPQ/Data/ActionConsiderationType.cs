/*
 * Classes an action as neutral, friendly or hostile, with Neutral as zero.
 */
namespace MTGPQ.Data
{
	public enum ActionConsiderationType
	{
		Neutral = 0,
		Friendly = 1,
		Hostile = 2
	}
}
