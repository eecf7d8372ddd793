using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.LoseEvergreen)]
	public class LoseEvergreenAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			List<Card> lCards = new List<Card>(targetGroup.Cards);
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
				lCards.Add(targetGroup.Creatures[i].Card);
			for (int i = 0; i < targetGroup.Supports.Count; i++)
				lCards.Add(targetGroup.Supports[i].Card);
			DoRemoveEvergreenFromCards(lCards, actionData.EvergreenType);
			yield break;
		}

		public static void DoRemoveEvergreenFromCards(List<Card> lCards, EvergreenType eEvergreen)
		{
			for (int i = 0; i < lCards.Count; i++)
			{
				if (lCards[i] == null)
					continue;
				CoreTask task = CoreTask.Wrap(lCards[i].GetEffectController().RemoveEffectFromEvergreenType(eEvergreen));
				if (task.Prime())
					CoroutineHelper.Instance.StartCoroutine(task);
			}
		}
	}
}
