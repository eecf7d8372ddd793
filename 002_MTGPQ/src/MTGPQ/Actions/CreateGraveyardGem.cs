/*
 * Resolves a create-graveyard-gem action. The resolver works out a gem count and an optional
 * maximum, then builds an owner id from the source card's static id or, when there is no source
 * card, the controller's planeswalker id. DoCreateGraveyardGems spawns the gems for the source
 * controller and then processes the board with no extra swap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.Core;

using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Effects;

namespace MTGPQ.Actions
{

    [ActionResolver(ActionType.CreateGraveyardGem)]
    public class CreateGraveyardGem : ActionBase
    {
        public CreateGraveyardGem()
        {
        }

		public override System.Collections.IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
            int count;
            int maxCount=0;
			// The count follows the same order as other actions: VariableCountData, then the
			// VariableCount enum, then the fixed Count. The enum path passes ContextCard as well
			// as SourceCard.
			if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
			{
                count = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData);
			}
			else if (actionData.VariableCount != ActionVariableCount.None)
			{
				count = VariableCountUtilities.Count(actionData.VariableCount, abilityEventData.SourceController, abilityEventData.ContextCard, actionData.VariableCountMultiplier, actionData.MultiplierType, actionData.ClampVariableData, abilityEventData.MatchResult, abilityEventData.ValidMatches, abilityEventData.SourceCard);
            }
			else
			{
				count = actionData.Count;
			}

			// The maximum is taken only from VariableCountData's clamp when EnableMaxValue is set;
			// otherwise 0 is passed.
			if(actionData.VariableCountData !=null && actionData.VariableCountData.ClampVariableData !=null && actionData.VariableCountData.ClampVariableData.EnableMaxValue)
			{
				maxCount = actionData.VariableCountData.ClampVariableData.MaxValue;
			}

			string sOwnerID = (abilityEventData.SourceCard != null ? abilityEventData.SourceCard.StaticID : abilityEventData.SourceController.Player.Planeswalker.Id);
			CoreTask task = CoreTask.Wrap(DoCreateGraveyardGems(count, abilityEventData.SourceController, sOwnerID, maxCount));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
		}

        public static IEnumerator DoCreateGraveyardGems(int count, PlayerController pPlayerController, string sOwnerID, int iMaxCount = 0)
		{
			// A non-empty owner id gets the player id appended, for example "abc" with player 2
			// gives "abc2", so the same card owned by two players yields distinct ids; a null or
			// empty id is passed through unchanged.
			if(string.IsNullOrEmpty(sOwnerID))
			{
			}
			else
			{
				sOwnerID += pPlayerController.Player.Id;
			}

			CoreTask task = CoreTask.Wrap(pPlayerController.GameController.BoardController.DoSpawnGraveyardGem(pPlayerController, count, sOwnerID, iMaxCount));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}

			// The board is processed right after spawning, and false means the spawn cannot grant
			// an extra swap.
			task = CoreTask.Wrap(pPlayerController.GameController.DoProcessBoardImmediate(pPlayerController, false));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
		}
    }
}
