/*
 * Reuses the creature-attack trigger's checks and text, unchanged, for the post-attack event.
 */
using MTGPQ.Controller;
using MTGPQ.Data;


namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnCreatureAttackPost)]
	public class OnCreatureAttackPostTrigger : OnCreatureAttackTrigger
	{
	}
}
