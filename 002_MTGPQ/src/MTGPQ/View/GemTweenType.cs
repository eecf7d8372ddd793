namespace MTGPQ.View
{
	// How a gem's view moves: swapped by the player, falling after a match, or coming in from the top
	public enum GemTweenType
	{
		Swap,
		Collapse,
		Refill,
	}
}
