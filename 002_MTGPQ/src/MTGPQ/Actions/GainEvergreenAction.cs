using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.GainEvergreen)]
	public class GainEvergreenAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			List<Card> lCards = new List<Card>(targetGroup.Cards);
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
				lCards.Add(targetGroup.Creatures[i].Card);
			for (int i = 0; i < targetGroup.Supports.Count; i++)
				lCards.Add(targetGroup.Supports[i].Card);

			CoreTask task = CoreTask.Wrap(DoCardsGainEvergreen(abilityEventData, actionData, lCards, actionData.EvergreenType, true, true));
			if (task.Prime())
				yield return CoroutineHelper.Instance.StartCoroutine(task);

			for (int i = 0; i < targetGroup.Players.Count; i++)
			{
				task = CoreTask.Wrap(AddEvergreenToPlaneswalker(targetGroup.Players[i], actionData.EvergreenType, false, true, abilityEventData, actionData));
				if (task.Prime())
					yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
		}

		public static IEnumerator DoCardsGainEvergreen(AbilityEventData abilityEventData, ActionData actionData, List<Card> lCards, EvergreenType eEvergreen, bool bLog, bool bTrigger)
		{
			Type pType = EffectUtility.GetTypeFromEvergreen(eEvergreen);
			if (pType == null)
			{
				Debug.LogWarning(string.Format("[GainEvergreenAction] No effect for evergreen '{0}'.", eEvergreen));
				yield break;
			}

			for (int i = 0; i < lCards.Count; i++)
			{
				Card pCard = lCards[i];
				if (pCard == null || pCard.Owner == null)
					continue;

				pCard.GetEffectController().GetOrAddEffect(pType, abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
				if (bLog && pCard.Controller != null)
					CombatLog.Instance.LogEvergreenGained(pCard.Controller.Player, eEvergreen);
				if (!bTrigger)
					continue;

				AbilityEventData pEventData = new AbilityEventData()
				{
					TriggerCard = pCard,
					TriggerController = pCard.Controller,
					ContextCard = abilityEventData.SourceCard,
					ContextController = abilityEventData.SourceController,
					EvergreenType = eEvergreen
				};
				CoreTask task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCardGainEvergreen));
				if (task.Prime())
					yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
		}

		public static IEnumerator AddEvergreenToPlaneswalker(PlayerController pPlayerController, EvergreenType eEvergreen, bool bPermanent, bool bLog, AbilityEventData abilityEventData = null, ActionData actionData = null)
		{
			Type pType = EffectUtility.GetTypeFromEvergreen(eEvergreen);
			if (pType == null)
				yield break;

			object pSourceAction = (object)actionData ?? pType;
			DurationType eDuration = bPermanent ? DurationType.Permanent : ((actionData != null) ? actionData.DurationType : DurationType.UntilEndOfTurn);
			Card pSourceCard = (abilityEventData != null) ? abilityEventData.SourceCard : null;
			PlayerController pSourceController = (abilityEventData != null) ? abilityEventData.SourceController : pPlayerController;
			pPlayerController.GetEffectController().GetOrAddEffect(pType, pSourceController, pSourceCard, pSourceAction, eDuration, (actionData != null) ? actionData.NumTurnsDuration : 0, false);
			if (bLog)
				CombatLog.Instance.LogEvergreenGained(pPlayerController.Player, eEvergreen);
		}
	}
}
