/*
 * Gives every target card, support and creature an extra subtype taken from the action data. When
 * the action lasts for the match and was not raised by a static trigger, the subtype is written
 * straight onto the card as a permanent extra subtype. Otherwise an ExtraSubtype effect is
 * obtained from the card's effect controller, carrying the source controller, source card,
 * duration and turn count, and it is given the subtype. Creatures also get their own view and
 * their controller's battlefield view refreshed afterwards.
 */
using System.Collections;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.AddSubtype)]
	public class AddSubtypeAction: ActionBase
	{
		public AddSubtypeAction()
		{
		}

		public override IEnumerator DoResolve (AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			for (int i = 0; i < targetGroup.Cards.Count; i++) {
				Card card = targetGroup.Cards[i];
				// Match-long, non-static grants skip the effect system. Because of the Contains
				// check, a card that already has the subtype, or that is reached a second time, is
				// left unchanged.
				if (actionData.DurationType == DurationType.Match && !abilityEventData.StaticTriggger) {
					if (!card.SubTypes.Contains(actionData.SubType)) {
						card.AddPermanentExtraSubtype(actionData.SubType);
					}
					continue;
				}

				ExtraSubtype cEffect = card.GetEffectController().GetOrAddEffect<ExtraSubtype>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
				cEffect.SubType = actionData.SubType;
			}

			for (int i = 0; i < targetGroup.Supports.Count; i++) {
				Support support = targetGroup.Supports[i];
				if (actionData.DurationType == DurationType.Match && !abilityEventData.StaticTriggger) {
					if (!support.Card.SubTypes.Contains(actionData.SubType)) {
						support.Card.AddPermanentExtraSubtype(actionData.SubType);
					}
					continue;
				}

				ExtraSubtype cEffect = support.Card.GetEffectController().GetOrAddEffect<ExtraSubtype>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
				cEffect.SubType = actionData.SubType;
			}

			for (int i = 0; i < targetGroup.Creatures.Count; i++) {
				Creature creature = targetGroup.Creatures[i];
				if (actionData.DurationType == DurationType.Match && !abilityEventData.StaticTriggger) {
					if (!creature.Card.SubTypes.Contains(actionData.SubType)) {
						creature.Card.AddPermanentExtraSubtype(actionData.SubType);
					}
				} else {
					ExtraSubtype cEffect = creature.Card.GetEffectController().GetOrAddEffect<ExtraSubtype>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
					cEffect.SubType = actionData.SubType;
				}
				creature.UpdateView();
				creature.Card.Controller.BattlefieldController.UpdateView();
			}

			yield break;
		}
	}
}
