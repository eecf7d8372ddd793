/*
 * Contract for a resolver whose single Execute call reports a boolean outcome.
 */
namespace MTGPQ.AI
{
	public interface ICardCastResolver
	{
		bool Execute();
	}
}
