using Lorrorio.Core;
using PRIDEREN.Abilities;
using PRIDEREN.Data;
using System.Collections;

namespace PRIDEREN.Actions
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
