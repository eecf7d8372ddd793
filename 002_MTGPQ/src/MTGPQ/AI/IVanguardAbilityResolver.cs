namespace MTGPQ.AI
{
	// The AI's choice that uses an ability of a vanguard of the AI
	public interface IVanguardAbilityResolver : IResolver
	{
	}
}
