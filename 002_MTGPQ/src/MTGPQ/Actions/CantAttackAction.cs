/*
 * Applies or lifts the can't-attack effect on each targeted creature, chosen by the action's
 * Count: zero adds it, and any other value removes it through the creature's EffectController.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.CantAttack)]
	public class CantAttackAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			for (int j = 0; j < targetGroup.Creatures.Count; j++)
			{
				Creature creature = targetGroup.Creatures[j];
				// Each creature's EffectController handles both the add and the remove path.
				EffectController effectController = creature.GetComponent<EffectController>();

				// If Count is zero, we add the effect. Otherwise, we remove it.
				if (actionData.Count == 0)
				{
					// add
					CantAttack effect = effectController.GetOrAddEffect<CantAttack>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
					// The colored trail plays only when the effect was newly created, so
					// reapplying it to a creature that already has one shows nothing. Without a
					// source card, the trail starts at the source controller's planeswalker
					// position and uses that player's mana color.
					if (effect.NewlyCreated)
					{
						if (null != abilityEventData.SourceCard)
						{
							VFXFactory.CreateColoredTrail(abilityEventData.SourceCard, creature.Card, abilityEventData.SourceCard.GetComponent<Mana>().Data);
						}
						else
						{
							VFXFactory.CreateColoredTrail(VFXFactory.GetPlaneswalkerPosition(abilityEventData.SourceController), VFXFactory.GetCardPosition(creature.Card), abilityEventData.SourceController.Player.Mana.Data);
						}
					}
				}
				else
				{
					// remove
					if (creature.HasCantAttack)
					{
						// remove the effect
						yield return effectController.RemoveEffectFromEvergreenType(EvergreenType.CantAttack).Prime();
					}
				}
			}
			yield return 0;
		}
	}
}
