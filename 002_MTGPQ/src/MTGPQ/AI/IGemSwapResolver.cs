/*
 * Resolver for gem swaps that can also clear its cache of actions.
 */
namespace MTGPQ.AI
{
	public interface IGemSwapResolver:IResolver
	{
		void ClearActionCache ();
	}
}
