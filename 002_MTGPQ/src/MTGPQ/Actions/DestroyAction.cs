/*
 * Destroys the targeted creatures and supports. Each creature goes through DoDestroy, which deals
 * damage equal to its current toughness. Outside combat, destroyed creatures are then discarded in
 * one pass. Supports are moved to their controller's graveyard unless they cannot be destroyed. If
 * anything was handled, the source controller's battlefield creatures are reordered at the end.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using Lorrorio.Core;
using MTGPQ.Effects;
using MTGPQ.UI;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.Destroy)]
	public class DestroyAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, 
		                                      TargetGroup targetGroup, ActionContext context)
		{
			// Set for every creature processed, whether or not it actually died, so any creature
			// target leads to the reorder at the end.
			bool bDestroyed = false;
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
			{
				Creature pCreature = targetGroup.Creatures[i];
				CoreTask task = CoreTask.Wrap(DoDestroy(pCreature, abilityEventData, actionData));
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
				
				bDestroyed = true;
			}
			
			
			// The discard runs once after all creatures are handled, and only when the current
			// player is not in the Combat phase.
			if (GameController.Instance.GetCurrentPlayerController().Player.Phase != Phase.Combat)
			{
				CoreTask task = CoreTask.Wrap(GameController.DoDiscardDestoyedCreatures());
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}

			for(int i = 0; i < targetGroup.Supports.Count;i++)
			{
				Card tCard = targetGroup.Supports[i].Card;
				// A support that cannot be destroyed is skipped, unless ExtraBoolValue is set and
				// the support is the source card itself, as when a support destroys itself.
				if (tCard.HasCantBeDestroyed)
				{
					if (actionData.ExtraBoolValue && abilityEventData.SourceCard != null && tCard == abilityEventData.SourceCard)
					{
						bDestroyed = true;
					}
					else
					{
						continue;
					}
				}
				// The trail enumerator is yielded directly, so Unity runs it as a nested coroutine
				// before the log and the graveyard move.
				yield return this.VFXFactory.CreateDestroyTrail(GetTrailOrigin(abilityEventData),global::VFXFactory.GetCardPosition(tCard),-1);
				CombatLog.Instance.LogSupportDestroyed(tCard.Controller.Player, tCard.GetComponent<Support>(),
				                                       abilityEventData.SourceController.Player, abilityEventData.SourceCard
													  );
				bDestroyed = true;
				CoreTask task = CoreTask.Wrap(tCard.Controller.CardController.DoMoveCardToGraveyard(tCard,
				                                                      StackPosition.Last, true, true));
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
			// The reorder targets the source controller's battlefield, not the controllers of the
			// destroyed cards.
			if (bDestroyed && abilityEventData.SourceController != null)
			{
				CoreTask task = CoreTask.Wrap(abilityEventData.SourceController.BattlefieldController.DoReorderCreatures());
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
		}

		/// <summary>
		/// Calls Stats.OnDestroyed first, then deals damage equal to CurrentToughness; for example,
		/// toughness 4 gives a 4-point DamageInstance. Here EffectIsStackable is passed to
		/// DoTakeDamage as the forced-destroy flag.
		/// </summary>
		public static IEnumerator DoDestroy(Creature pCreature, AbilityEventData abilityEventData, ActionData actionData)
		{
			yield return global::VFXFactory.Instance.CreateDestroyTrail(GetTrailOrigin(abilityEventData), 
				global::VFXFactory.GetCardPosition(pCreature.Card),-1);
			pCreature.Stats.OnDestroyed();
			DamageInstance damageInstance = DamageInstance.CreateFromPool(pCreature.CurrentToughness);
			bool bForcedDestroy = actionData.EffectIsStackable;
			CoreTask task = CoreTask.Wrap(pCreature.DoTakeDamage(damageInstance,
			                                                     abilityEventData.SourceController, 
			                                                     abilityEventData.SourceCard, 
			                                                     bForcedDestroy, true, 
			                                                     abilityEventData.SourcePlaneswalkerAbilityData != null,
			                                                     false, false));
			if (task.Prime())
			{
				yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
			damageInstance.Release();
			damageInstance = null;
			
			// When the destroy is not forced and prevent-damage is active, OnPreventDamage fires
			// with the creature as both trigger and source. The amount is the toughness read after
			// the damage step.
			if (!bForcedDestroy && pCreature.IsPreventDamageActive)
			{
				AbilityEventData abilityPreventEventData = new AbilityEventData();
				abilityPreventEventData.TriggerController = pCreature.Card.Controller;
				abilityPreventEventData.TriggerCard = pCreature.Card;
				abilityPreventEventData.DamageResult = new DamageResult (pCreature.CurrentToughness);
				abilityPreventEventData.SourceCard = pCreature.Card;
				abilityPreventEventData.SourceController = pCreature.Card.Controller;
				
				task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(abilityPreventEventData, TriggerType.OnPreventDamage));
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
		}
	}
}
