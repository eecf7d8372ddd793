namespace MTGPQ.Abilities
{
	public class AdditionalDealAbilityDamageActionTrigger : AdditionalActionTriggerBase
	{
	}
}
