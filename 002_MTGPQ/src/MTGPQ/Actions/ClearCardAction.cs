/*
 * Clears every targeted card, support and creature through the DoClearCard routine of each card's
 * owner, awaiting each clear in turn. Targets are first merged into one list, and support or
 * creature cards already present are skipped. A card named both directly and through a creature or
 * support is therefore cleared only once.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(Data.ActionType.ClearCard)]
    public class ClearCardAction : ActionBase
	{
		public ClearCardAction()
		{
		}

		public override IEnumerator DoResolve (AbilityEventData abilityEventData, Data.ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			var cTargetCards = new List<Card>();
			cTargetCards.AddRange(targetGroup.Cards);
			for (int i = 0; i < targetGroup.Supports.Count; i++)
            {
				if (cTargetCards.Contains(targetGroup.Supports[i].Card) == false)
                {
					cTargetCards.Add(targetGroup.Supports[i].Card);
                }
            }
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
			{
				if (cTargetCards.Contains(targetGroup.Creatures[i].Card) == false)
				{
					cTargetCards.Add(targetGroup.Creatures[i].Card);
				}
			}


			for (int i = 0; i < cTargetCards.Count; i++)
            {
				var pCard = cTargetCards[i];
				// The owner's card controller is used here, not the current controller's.
				var task = CoreTask.Wrap(pCard.Owner.CardController.DoClearCard(pCard, true, true));
				if (task.Prime())
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
		}
    }
}
