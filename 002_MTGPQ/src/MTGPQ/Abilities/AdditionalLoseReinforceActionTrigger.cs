namespace MTGPQ.Abilities
{
	public class AdditionalLoseReinforceActionTrigger : AdditionalActionTriggerBase
	{
	}
}
