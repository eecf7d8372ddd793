namespace MTGPQ.AI
{
	// The AI's choice that reorders the AI's hand
	public interface ICardSwapResolver : IResolver
	{
	}
}
