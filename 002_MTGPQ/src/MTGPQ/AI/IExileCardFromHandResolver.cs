namespace MTGPQ.AI
{
	// The AI's choice that exiles a card of the AI's hand
	public interface IExileCardFromHandResolver : IResolver
	{
	}
}
