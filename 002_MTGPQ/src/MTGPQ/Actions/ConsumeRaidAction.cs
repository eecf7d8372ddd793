/*
 * Calls ConsumeRaidPreviousTurn on the battlefield controller of each targeted player, passing the
 * action's Count. Cards, creatures and supports in the target group are ignored, and the routine
 * ends without yielding a value.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.ConsumeRaid)]
    public class ConsumeRaidAction : ActionBase
    {
        public ConsumeRaidAction()
        {
        }

        public override IEnumerator DoResolve (AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			var count = actionData.Count;
			for (int i = 0; i < targetGroup.Players.Count; i++)
			{
				targetGroup.Players[i].BattlefieldController.ConsumeRaidPreviousTurn(count);
			}
			yield break;
		}
	}
}
