/*
 * Deals damage to every targeted player and then to every targeted creature. The amount is the
 * damage recorded in the triggering event plus a bonus count, and a damage trail plays before each
 * hit.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using System;

namespace MTGPQ.Actions
{

	[ActionResolver(ActionType.DealDamageEqualToDamagePlusValue)]
	public class DealDamageEqualToDamagePlusValue : ActionBase
	{
				public override IEnumerator DoResolve (AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
				{
						int count = 0;
						// The bonus is a game-state count from VariableCountUtilities when
						// VariableCount is nonzero, otherwise the fixed Count. For example, with
						// DamageDealt 3 and Count 2, each target takes 5.
						if (actionData.VariableCount != 0) {
								count = VariableCountUtilities.Count (actionData.VariableCount, abilityEventData.SourceController, abilityEventData.SourceCard, actionData.VariableCountMultiplier, abilityEventData.ValidMatches);
						} else {
								count = actionData.Count;
						}

						for (int j = 0; j < targetGroup.Players.Count; j++) {
								yield return VFXFactory.CreateDirectDamageTrail (GetTrailOrigin (abilityEventData), VFXFactory.GetPlaneswalkerPosition (targetGroup.Players [j]));
								// Damage instances come from a pool and are released only after
								// the target has finished taking the damage.
								DamageInstance damageInstance = DamageInstance.CreateFromPool (abilityEventData.DamageDealt + count);
								yield return targetGroup.Players [j].DoTakeDamage (damageInstance, true).Prime ();
								damageInstance.Release ();
						}

						for (int j = 0; j < targetGroup.Creatures.Count; j++) {
								yield return VFXFactory.CreateDirectDamageTrail (GetTrailOrigin (abilityEventData), VFXFactory.GetCardPosition (targetGroup.Creatures [j].Card));
								DamageInstance damageInstance = DamageInstance.CreateFromPool (abilityEventData.DamageDealt + count);
								// ignoreTrigger is true when the ability's source card is the same
								// card that triggered it.
								bool ignoreTrigger = abilityEventData.SourceCard == abilityEventData.TriggerCard;
								yield return targetGroup.Creatures [j].DoTakeDamage (damageInstance, abilityEventData.SourceController, abilityEventData.SourceCard, false, ignoreTrigger).Prime ();
								damageInstance.Release ();
						}
				}
		}
}
