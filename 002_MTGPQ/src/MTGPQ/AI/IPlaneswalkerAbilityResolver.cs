namespace MTGPQ.AI
{
	// The AI's choice that uses an ability of the AI's planeswalker
	public interface IPlaneswalkerAbilityResolver : IResolver
	{
	}
}
