/*
 * Calls GenerateLibraryCards once for each targeted player with fixed arguments, one of them 1.
 * Nothing is awaited, so all players are handled within a single step of the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using static MTGPQ.Actions.ActionBase;

namespace MTGPQ.Actions
{
    [ActionResolver (ActionType.ReplenishLibrary)]
    public class ReplenishLibraryAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            for (int i = 0; i < targetGroup.Players.Count ; i++)
            {
                targetGroup.Players[i].Player.GenerateLibraryCards(false, null, 1, null, null);
            }
            yield break;
        }
    }
}
