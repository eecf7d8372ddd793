/*
 * Resolves a damage action by working out one damage amount and dealing it to each targeted player
 * controller and creature in turn. Each step is a wrapped coroutine that is awaited before the
 * next one starts. DoResolve takes the amount from variable-count data, from the older variable
 * count, or from the fixed count, and can split it across the targets. When no targets were
 * chosen, it falls back to the context controller or context card. The public static creature and
 * planeswalker helpers each play a trail, take a pooled DamageInstance, apply it and release it.
 * They then run TriggerOnDealAbilityDamage, which either runs the source card's replacement
 * actions or fires OnDealAbilityDamage triggers plus any additional actions.
 */
using System.Collections;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Effects;
namespace MTGPQ.Actions
{
	/// <summary>
	/// Damage resolver registered for ActionType.DealDamage; the static helpers below are public so
	/// other code can deal ability damage without going through DoResolve.
	/// </summary>
	[ActionResolver(ActionType.DealDamage)]
	public class DealDamageAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData,
		                                      TargetGroup targetGroup, ActionContext context)
		{
			// Here EffectIsStackable decides whether the amount is divided among all targets
			// instead of being dealt in full to each one.
			bool bSplitDamageBetweenTargets = actionData.EffectIsStackable;
			int count = 0;
			// Precedence is VariableCountData when set and not None, then the older VariableCount,
			// then the fixed Count.
			if (actionData.VariableCountData != null &&
			    actionData.VariableCountData.VariableCountType != VariableCountType.None)
				count = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData);
			else if (actionData.VariableCount != ActionVariableCount.None)
			{
				// For CreatureDamageTaken a new clamp capped at abilityEventData.MaxToughness
				// replaces the action's own ClampVariableData, so the counted value cannot exceed
				// that toughness.
				if (actionData.VariableCount == ActionVariableCount.CreatureDamageTaken)
				{
					ClampVariableData clampVariableData = new ClampVariableData();
					clampVariableData.EnableMaxValue = true;
					clampVariableData.MaxValue = abilityEventData.MaxToughness;
					count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, abilityEventData.SourceCard, 
					                                     actionData.VariableCountMultiplier, actionData.MultiplierType, clampVariableData, abilityEventData.MatchResult, 
					                                     	abilityEventData.ValidMatches);
				}
				else count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, abilityEventData.SourceCard,
				                                     	  actionData.VariableCountMultiplier, actionData.MultiplierType, actionData.ClampVariableData, abilityEventData.MatchResult, 
				                                     	  abilityEventData.ValidMatches);
			}
			else count = actionData.Count;

			// Integer division truncates: 5 damage split over 2 players and 1 creature gives 5 / 3
			// = 1 each, and 2 damage over 3 targets gives 0. The targetCount > 0 check keeps the
			// division away from zero.
			int targetCount = targetGroup.Players.Count + targetGroup.Creatures.Count;
			if (count != 0 && bSplitDamageBetweenTargets && targetCount > 0)
				count /= targetCount;

			// Players are only damaged for a nonzero amount, while creatures still pass through
			// DoDealDamageToCreature, which returns at once on zero.
			if (count != 0)
			{
				for (int i = 0; i < targetGroup.Players.Count; i++)
				{
					// The task is started only when Prime returns true, and the yield waits for it
					// to finish before the next target is handled.
					CoreTask task = CoreTask.Wrap(DoDealDamageToPlaneswalker(count, abilityEventData, targetGroup.Players[i], actionData.ExecuteOnTakeDamage));
					if (task.Prime())
					{
						yield return CoroutineHelper.Instance.StartCoroutine(task);
					}
				}
			}

			if (targetGroup.Creatures.Count > 0)
			{
				for (int i = 0; i < targetGroup.Creatures.Count; i++)
				{
					// The amount is recounted per creature, either from VariableCountData measured
					// against this creature's card or, for a non-creature source, from the older
					// variable count measured against this card. This replaces any split amount
					// worked out above.
					if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
						count = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData, targetGroup.Creatures[i].Card);
					else if (abilityEventData.SourceCard != null && targetGroup.Creatures[i] != null && !abilityEventData.SourceCard.IsCreature && actionData.VariableCount != ActionVariableCount.None)
					{
						count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, targetGroup.Creatures[i].Card,
						                                     actionData.VariableCountMultiplier, actionData.MultiplierType, actionData.ClampVariableData, abilityEventData.MatchResult, 
						                                     abilityEventData.ValidMatches, abilityEventData.SourceCard);
					}
					CoreTask task = CoreTask.Wrap(DoDealDamageToCreature(count, abilityEventData, targetGroup.Creatures[i], actionData));
					if (task.Prime())
					{
						yield return CoroutineHelper.Instance.StartCoroutine(task);
					}
				}
				// Destroyed creatures are swept once after every targeted creature has been
				// damaged, not after each hit.
				yield return CoroutineHelper.Instance.StartCoroutine(DoCheckDestroyedCreatures());
			}
			// The fallback applies only when no explicit targets exist, the target type points at
			// the event context, and the amount is nonzero.
			if (count != 0 && targetGroup.Players.Count == 0 && targetGroup.Creatures.Count == 0 &&
			    (actionData.TargetType == TargetType.ContextController ||
				 actionData.TargetType == TargetType.ContextCard))
			{
				// The controller is damaged only when there is no context card; when both are set,
				// only the card path below runs.
				if (abilityEventData.ContextController != null && abilityEventData.ContextCard == null)
				{
					CoreTask task = CoreTask.Wrap(DoDealDamageToPlaneswalker(count, abilityEventData, abilityEventData.ContextController, actionData.ExecuteOnTakeDamage));
					if (task.Prime())
					{
						yield return CoroutineHelper.Instance.StartCoroutine(task);
					}
				}
				if (abilityEventData.ContextCard != null)
				{
					// This path plays the trail, logs the damage and applies it to the context
					// creature itself, without the trample variant or the OnDealAbilityDamage
					// trigger used by DoDealDamageToCreature.
					yield return CoroutineHelper.Instance.StartCoroutine(this.VFXFactory.CreateDirectDamageTrail(
						GetTrailOrigin(abilityEventData), global::VFXFactory.GetCardPosition(abilityEventData.ContextCard),
						GetTrailDirection(abilityEventData)));

					// If the context card has no Creature component or the creature is already
					// destroyed, only the trail and the destroyed-creature sweep run.
					Creature creature = abilityEventData.ContextCard.GetComponent<Creature>();
					if (creature != null && !creature.IsDestroyed)
					{
						if (abilityEventData.SourceCard != null)
						{
							CombatLog.Instance.LogDealAbilityDamage(abilityEventData.SourceCard, creature.Card, count);
						}
						else
						{
							CombatLog.Instance.LogDealAbilityDamage(abilityEventData.SourceController.Player, creature.Card, 
							                                        count);
						}
						// The pooled instance is released once the damage task has finished and
						// must not be touched afterwards.
						DamageInstance damage = DamageInstance.CreateFromPool(count);
						// The fifth argument is the inverse of ExecuteOnTakeDamage, and the sixth
						// is true only when the damage comes from a planeswalker ability.
						CoreTask task = CoreTask.Wrap(creature.DoTakeDamage(damage,
						                                           abilityEventData.SourceController, 
						                                           abilityEventData.SourceCard, false, 
						                                           !actionData.ExecuteOnTakeDamage,
						                                           abilityEventData.SourcePlaneswalkerAbilityData != null,
						                                           false));
						if (task.Prime())
						{
							yield return CoroutineHelper.Instance.StartCoroutine(task);
						}
						damage.Release();
						damage = null;
					}
					yield return CoroutineHelper.Instance.StartCoroutine(DoCheckDestroyedCreatures());
				}
			}
		}

		/// <summary>
		/// Builds an event with the damage source as trigger and the damaged side as context. If
		/// the trigger card has an active WouldDealAbilityDamageReplacementTrigger, each of its
		/// Instead actions whose conditions pass is run, and the normal triggers are skipped
		/// entirely. Otherwise OnDealAbilityDamage abilities fire first, then each
		/// AdditionalDealAbilityDamageActionTrigger on the card runs its actions against its own
		/// event data, which also carries the source fields.
		/// </summary>
		private static IEnumerator TriggerOnDealAbilityDamage(PlayerController triggerController, Card triggerCard, PlayerController contextController, Card contextCard, DamageResult damageResult)
		{
			AbilityEventData abilityEventData = new AbilityEventData();
			abilityEventData.TriggerController = triggerController;
			abilityEventData.TriggerCard = triggerCard;
			abilityEventData.ContextController = contextController;
			abilityEventData.ContextCard = contextCard;
			abilityEventData.DamageResult = damageResult;
			WouldDealAbilityDamageReplacementTrigger triggerReplacement;
			// The replacement lookup is assigned inside the condition, so it is only fetched when
			// triggerCard is not null.
			if (null != triggerCard && null != (triggerReplacement = triggerCard.GetActiveReplacementTrigger<WouldDealAbilityDamageReplacementTrigger>()))
			{
				abilityEventData.SourceCard = triggerCard;
				abilityEventData.SourceController = triggerController;
				List<ActionData> list = triggerReplacement.Instead;
				foreach (ActionData current in list)
				{
					if (ConditionRunner.Check(abilityEventData, current.Conditions, current.HasOptionalConditions))
					{
						// Replacement actions run with the trigger controller's selector, in list
						// order, one after another.
						CoreTask task = CoreTask.Wrap(new ActionRunner(abilityEventData, current).DoExecute(triggerController.Selector));
						if (task.Prime())
						{
							yield return CoroutineHelper.Instance.StartCoroutine(task);
						}
					}
				}
			}
			else
			{
				CoreTask task2 = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(abilityEventData, TriggerType.OnDealAbilityDamage));
				if (task2.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task2);
				}
				if (triggerCard != null)
				{
					AdditionalDealAbilityDamageActionTrigger[] additionalTriggers = triggerCard.GetComponents<AdditionalDealAbilityDamageActionTrigger>();
					for (int i = 0; i < additionalTriggers.Length; i++)
					{
						AbilityEventData additionalAbilityEventData = new AbilityEventData();
						additionalAbilityEventData.TriggerController = triggerController;
						additionalAbilityEventData.TriggerCard = triggerCard;
						additionalAbilityEventData.ContextController = contextController;
						additionalAbilityEventData.ContextCard = contextCard;
						additionalAbilityEventData.SourceCard = triggerCard;
						additionalAbilityEventData.SourceController = triggerController;
						additionalAbilityEventData.DamageResult = damageResult;
						List<ActionData> additionalAction = additionalTriggers[i].AdditionalActions;
						foreach (ActionData current in additionalAction)
						{
							if (ConditionRunner.Check(additionalAbilityEventData, current.Conditions, current.HasOptionalConditions))
							{
								task2 = CoreTask.Wrap(new ActionRunner(additionalAbilityEventData, current).DoExecute(triggerController.Selector));
								if (task2.Prime())
								{
									yield return CoroutineHelper.Instance.StartCoroutine(task2);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Discards destroyed creatures only when the current player is not in the Combat phase;
		/// during combat they are left in place.
		/// </summary>
		public static IEnumerator DoCheckDestroyedCreatures()
		{
			if (GameController.Instance.GetCurrentPlayerController().Player.Phase != Phase.Combat)
			{
				CoreTask destroyTask = CoreTask.Wrap(GameController.Instance.DoDiscardDestoyedCreatures());
				if (destroyTask.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(destroyTask);
				}
			}
		}

		/// <summary>
		/// Uses the source creature's current power as the damage amount.
		/// </summary>
		public static IEnumerator DoDealDamageToCreature(Creature pSourceCreature, Creature pTargetCreature,
		                                                 ActionData actionData)
		{
			return DoDealDamageToCreature(pSourceCreature.CurrentPower, pSourceCreature, pTargetCreature, actionData);
		}

		/// <summary>
		/// Wraps the source creature in a minimal event holding only its card and controller, so
		/// there is no context and no planeswalker ability data, and the planeswalker flag passed
		/// on is false.
		/// </summary>
		public static IEnumerator DoDealDamageToCreature(int count, Creature pSourceCreature, Creature pTargetCreature,
		                                                 ActionData actionData)
		{
			return DoDealDamageToCreature(count, new AbilityEventData()
			                              {
				SourceCard = pSourceCreature.Card,
				SourceController = pSourceCreature.Card.Controller
			}, pTargetCreature, actionData);		
		}

		/// <summary>
		/// Main creature damage path: trail, optional log, pooled damage, then the dealt-damage
		/// trigger.
		/// </summary>
		public static IEnumerator DoDealDamageToCreature(int count, AbilityEventData abilityEventData, Creature creature, ActionData actionData)
		{
			// A zero amount exits before the trail, the log, the damage and the trigger.
			if (count == 0)
				yield break;

			yield return CoroutineHelper.Instance.StartCoroutine(global::VFXFactory.Instance.CreateDirectDamageTrail(GetTrailOrigin(
				abilityEventData), global::VFXFactory.GetCardPosition(creature.Card),
				GetTrailDirection(abilityEventData)));

			if (creature != null && !creature.IsDestroyed)
			{
				// With TrampleEffect the log entry is skipped, and DoTakeDamage is called with two
				// extra true arguments.
				if (!actionData.TrampleEffect)
				{
					if (abilityEventData.SourceCard != null)
					{
						CombatLog.Instance.LogDealAbilityDamage(abilityEventData.SourceCard, creature.Card, count);
					}
					else
					{
						CombatLog.Instance.LogDealAbilityDamage(abilityEventData.SourceController.Player, creature.Card, 
						                                        count);
					}
				}
				DamageInstance instance = DamageInstance.CreateFromPool(count);
				CoreTask task;
				if (!actionData.TrampleEffect)
				{
					task = CoreTask.Wrap(creature.DoTakeDamage(instance,
					                                  abilityEventData.SourceController, 
					                                  abilityEventData.SourceCard,
					                                  false, !actionData.ExecuteOnTakeDamage, 
					                                  abilityEventData.SourcePlaneswalkerAbilityData != null,
					                                  false));
				}
				else
				{
					task = CoreTask.Wrap(creature.DoTakeDamage(instance,
					                                  abilityEventData.SourceController, 
					                                  abilityEventData.SourceCard, false, !actionData.ExecuteOnTakeDamage, 
					                                  abilityEventData.SourcePlaneswalkerAbilityData != null,
					                                  false, true, true));
				}
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
				instance.Release();
				instance = null;
			}


            // The trigger runs whether or not the creature was alive to take damage, and it
            // reports the requested count rather than any final amount.
            CoreTask task2 = CoreTask.Wrap(TriggerOnDealAbilityDamage(abilityEventData.SourceController, abilityEventData.SourceCard,
                                               creature.Card.Controller, creature.Card, new DamageResult(count)));
            if (task2.Prime())
			{
				yield return CoroutineHelper.Instance.StartCoroutine(task2);
			}
		}

		/// <summary>
		/// Plays a trail to the planeswalker and applies pooled damage. The log is built as a
		/// delegate handed to DoTakeDamage as onExecutFinished; it logs the FinalAmount only when
		/// damage was actually taken.
		/// </summary>
		public static IEnumerator DoDealDamageToPlaneswalker(int pCount, AbilityEventData pAbilityEventData, PlayerController pPlaneswalker,
		                                                     bool pExecuteOnTakeDamage)
		{
			System.Action delLogDamage;
			yield return CoroutineHelper.Instance.StartCoroutine(global::VFXFactory.Instance.CreateDirectDamageTrail(
				GetTrailOrigin(pAbilityEventData), global::VFXFactory.GetPlaneswalkerPosition(pPlaneswalker), GetTrailDirection(pAbilityEventData)));
			DamageInstance pDamage = DamageInstance.CreateFromPool(pCount);
			// The lambda clears the captured delLogDamage after running, so the check further down
			// calls it only if DoTakeDamage never invoked it, and the damage is logged at most
			// once.
			delLogDamage = () =>
			{
				if (pDamage.DidTakeDamage)
				{
					if (pAbilityEventData.SourceCard != null)
					{
						CombatLog.Instance.LogDealAbilityDamage(pAbilityEventData.SourceCard, pPlaneswalker.Player, pDamage.FinalAmount);
					}
					else
					{
						CombatLog.Instance.LogDealAbilityDamage(pAbilityEventData.SourceController.Player, pPlaneswalker.Player,
						                                        pDamage.FinalAmount);
					}
				}
				delLogDamage = null;
			};
			CoreTask task = CoreTask.Wrap(pPlaneswalker.DoTakeDamage(pDamage, 
			                                                     pExecuteOnTakeDamage, false, 
			                                                     onExecutFinished: delLogDamage));
			if (task.Prime())
			{
				yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
			if (delLogDamage != null)
				delLogDamage();
			// The trigger fires only when damage was taken, but DamageResult carries the requested
			// pCount, not pDamage.FinalAmount.
			if (pDamage.DidTakeDamage)
			{
				task = CoreTask.Wrap(TriggerOnDealAbilityDamage(pAbilityEventData.SourceController,
				                                                 pAbilityEventData.SourceCard, pPlaneswalker, null,
				                                                 new DamageResult(pCount)));
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
			// Release comes last because both the log delegate and the DidTakeDamage check read
			// pDamage.
			pDamage.Release();
			pDamage = null;
		}
	}
}
