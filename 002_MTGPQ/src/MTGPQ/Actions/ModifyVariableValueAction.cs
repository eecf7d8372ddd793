/*
 * Computes an integer from the action and stores it under the action's context string as a shared
 * variable, either adding to the current value or replacing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using UnityEngine.UI;

using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.UI;

namespace MTGPQ.Actions
{

    [ActionResolver(ActionType.ModifyVariableValue)]
    public class ModifyVariableValueAction : ActionBase
    {
		public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup targetGroup, ActionContext context)
		{
			int lCount = 0;

			// Uses the same amount priority as the match bonus action: VariableCountData, then
			// ActionVariableCount, then the fixed Count.
			if(pActionData.VariableCountData != null && pActionData.VariableCountData.VariableCountType != VariableCountType.None)
            {
				lCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
            }
			else if(pActionData.VariableCount != ActionVariableCount.None)
			{
				lCount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
			}
			else
			{
				lCount = pActionData.Count;
			}

			string contextString = pActionData.ContextString;

			// ExtraBoolValue chooses between adding to the stored value and overwriting it.
			if(pActionData.ExtraBoolValue)
            {
				VariableCountUtilities.AddVariableValue(contextString, lCount);
            }
			else
            {
				VariableCountUtilities.SetVariableValue(contextString, lCount);
            }

			// Ends without yielding a frame, so the caller's coroutine moves on at once.
			yield break;
        }
    }
}
