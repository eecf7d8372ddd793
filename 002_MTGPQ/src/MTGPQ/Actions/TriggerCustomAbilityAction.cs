/*
 * Fires OnCustomAbility triggers under the action data's custom ability name, once for each
 * targeted card and then once for each targeted player. DoResolve gathers plain, creature and
 * support cards into one list. For each card it builds trigger data naming that card and its owner
 * as the trigger, then waits on DoTriggeredAbilities before moving on to the next card. Players go
 * through DoTriggerCustomAbility, which sets only the controller and the name. Each trigger
 * coroutine runs only when its wrapped task is valid and Prime returns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Controller;
using Lorrorio.Core;

namespace MTGPQ.Actions
{
	[ActionResolverAttribute(ActionType.TriggerCustomAbility)]
	public class TriggerCustomAbilityAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
		{
			List<Card> lCards = new List<Card>();
			AbilityEventData pTriggerAbility = null;

			// Each target list is null-checked, so a group that holds only players is allowed.
			if (pTargetGroup.Cards != null)
			{
				lCards.AddRange(pTargetGroup.Cards);
			}
			if(pTargetGroup.Creatures != null)
			{
				foreach(var c in pTargetGroup.Creatures)
				{
					lCards.Add(c.Card);
				}
			}
			if(pTargetGroup.Supports != null)
			{
				foreach(var s in pTargetGroup.Supports)
				{
					lCards.Add(s.Card);
				}
			}

            for (int i = 0; i < lCards.Count; i++)
            {
				var pTriggerCard = lCards[i];
				
				// Fresh trigger data is built for each card, so each trigger carries its own
				// TriggerCard and controller instead of the previous card's.
				pTriggerAbility = ActionBase.CreateTriggerAbilityData(pAbilityEventData);
				pTriggerAbility.TriggerCard = pTriggerCard;
				pTriggerAbility.TriggerController = pTriggerCard.Owner;
				pTriggerAbility.CustomAbilityName = pActionData.CustomAbilityName;

				var pCustomAbilityTask = CoreTask.Wrap(GameController.DoTriggeredAbilities(pTriggerAbility, TriggerType.OnCustomAbility, true));
				if (pCustomAbilityTask.IsValid())
                {
					if (pCustomAbilityTask.Prime())
					{
						yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pCustomAbilityTask);
					}
				}
			}

			// Players are triggered only after all card triggers have finished, in list order.
			if(pTargetGroup.Players != null)
			{
				for (int i = 0; i < pTargetGroup.Players.Count; i++)
				{
					var task = CoreTask.Wrap(DoTriggerCustomAbility(pTargetGroup.Players[i], pActionData.CustomAbilityName, pAbilityEventData));
					if (task.Prime())
					{
						yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
					}
				}
			}
		}

		/// <summary>
		/// This method is public and static, so other code can raise a player's custom trigger with
		/// just a controller, a name and the event data.
		/// </summary>
		public static IEnumerator DoTriggerCustomAbility(PlayerController pTriggerController, string sCustomAbilityName, AbilityEventData pAbilityEventData)
		{
			var pTriggerAbility = ActionBase.CreateTriggerAbilityData(pAbilityEventData);
			pTriggerAbility.TriggerController = pTriggerController;
			pTriggerAbility.CustomAbilityName = sCustomAbilityName;

			var pCustomAbilityTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerAbility, TriggerType.OnCustomAbility, true));
			if (pCustomAbilityTask.IsValid())
            {
				if (pCustomAbilityTask.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pCustomAbilityTask);
				}
			}
		}
	}
}
