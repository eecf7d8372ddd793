namespace MTGPQ.Abilities
{
	public class WouldDealAbilityDamageReplacementTrigger : ReplacementTriggerBase
	{
	}
}
