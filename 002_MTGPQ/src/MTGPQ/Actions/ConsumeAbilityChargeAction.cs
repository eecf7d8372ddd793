/*
 * Adjusts the ability charges on each targeted support's Stats, then refreshes that support's gem
 * view when the board returns one. Other target kinds are ignored.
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
    [ActionResolver(ActionType.ConsumeAbilityCharge)]
    public class ConsumeAbilityChargeAction : ActionBase
    {
        public ConsumeAbilityChargeAction()
        {
        }

        public override IEnumerator DoResolve (AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
		{
			var count = actionData.Count;
			var bAddCharges = actionData.ExtraBoolValue;
			foreach (var vanguard in targetGroup.Supports)
			{
				var vanguardStats = vanguard.GetComponent<Stats>();
				// Example with 3 charges and Count 1: ExtraBoolValue adds 1. Otherwise, a forced
				// action removes all 3 reported by GetAbilityCharges, ignoring Count, and an
				// unforced one removes 1.
				if (bAddCharges == true)
                {
					vanguardStats.AddAbilityCharge(count);
                }
				else
                {
					if (actionData.ForcedAction == true)
						vanguardStats.RemoveAbilityCharge(vanguardStats.GetAbilityCharges());
					else
						vanguardStats.RemoveAbilityCharge(count);
				}

				var vanguardGemView = vanguard.Card.Controller.BoardController.GetSupportGemView(vanguard.Card);
				if (vanguardGemView != null)
				{
					vanguardGemView.UpdateVanguard(vanguard);
				}
			}
			yield break;
		}
	}
}
