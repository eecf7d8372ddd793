/*
 * Resolves the DoNothing action type by yielding a single null and finishing, without changing any
 * game state.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using System.Collections;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.DoNothing)]
    public class DoNothingAction : ActionBase
    {
        public DoNothingAction()
        {
        }

        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
        {
            yield return null;
        }
    }
}
