/*
 * Auto-cast filter that either skips filtering or matches only the enabled or only the disabled;
 * DoNotFilter is zero.
 */
namespace MTGPQ.Data
{
	public enum AutoCastFilterType
	{
		DoNotFilter = 0,
		Enabled = 1,
		Disabled = 2,
	}
}
