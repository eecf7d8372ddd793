/*
 * Applies or lifts the can't-block effect on each targeted creature. A Count of zero adds it, any
 * other value removes every CantBlock component on the creature, and the creature's view is
 * refreshed after either path.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.CantBlock)]
	public class CantBlockAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			for (int j = 0; j < targetGroup.Creatures.Count; j++)
			{
				Creature creature = targetGroup.Creatures[j];
				EffectController effectController = creature.GetComponent<EffectController>();

				// If Count is zero, we add the effect. Otherwise, we remove it.
				if (actionData.Count == 0)
				{
					// add
					CantBlock effect = effectController.GetOrAddEffect<CantBlock>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
					// The flag is set only when a static trigger applies the effect with Permanent
					// duration. When an existing effect is returned, its flag is overwritten by
					// the latest application.
					effect.IsStaticPermanent = abilityEventData.StaticTriggger && actionData.DurationType == DurationType.Permanent;
				}
				else
				{
					// remove
					if (creature.HasCantBlock)
					{
						// remove all cantblock effects
						CantBlock[] cantBlocks = creature.GetComponents<CantBlock>();
						// Removals run one at a time, each finishing before the next starts.
						for (int k = 0; k < cantBlocks.Length; k++)
						{
							yield return effectController.RemoveEffect(cantBlocks[k]).Prime();
						}
					}
				}
				creature.UpdateView();
			}

			yield return 0;
		}
	}
}
