/*
 * Attaches an AssignDamageFromToughness effect to the card of each targeted creature, using the
 * source controller, source card, duration, turn count and static-trigger flag from the event and
 * action data. Targeted cards, supports and players are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.AssignDamageFromToughness)]
    public class AssignDamageFromToughnessAction : ActionBase
	{
		public AssignDamageFromToughnessAction()
		{
		}

		public override IEnumerator DoResolve (AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			for (int i = 0; i < targetGroup.Creatures.Count; i++) {
				Model.Creature creature = targetGroup.Creatures [i];
				creature.Card.GetEffectController().GetOrAddEffect<AssignDamageFromToughness>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
			}
			// Yields once before finishing.
			yield return 0;
		}
	}
}
