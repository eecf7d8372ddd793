namespace MTGPQ.Abilities
{
	public class WouldConvertGemReplacementTrigger : ReplacementTriggerBase
	{
	}
}
