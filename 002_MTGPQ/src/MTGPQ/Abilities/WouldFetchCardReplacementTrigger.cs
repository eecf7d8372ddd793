namespace MTGPQ.Abilities
{
	public class WouldFetchCardReplacementTrigger : ReplacementTriggerBase
	{
	}
}
