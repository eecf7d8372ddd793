/*
 * Identifies tutorials by explicit numeric values, starting at zero.
 */
namespace MTGPQ.Controller
{
	public enum Tutorials
	{
		NissaTrials = 0,
		BFZUnlocked = 1,
	}
}
