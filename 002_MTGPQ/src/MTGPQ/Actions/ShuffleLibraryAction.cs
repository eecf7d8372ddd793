/*
 * Shuffles each targeted player's library in list order, waiting for one shuffle coroutine to
 * finish before starting the next. A player whose task fails to prime is skipped without waiting.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections;
using static MTGPQ.Actions.ActionBase;

namespace MTGPQ.Actions
{
    [ActionResolver (ActionType.ShuffleLibrary)]
    public class ShuffleLibraryAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            for (int i = 0; i < targetGroup.Players.Count ; i++)
            {
                CoreTask pTask = CoreTask.Wrap(targetGroup.Players[i].CardController.DoShuffleLibrary());
                if (pTask.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                }
            }
            yield break;
        }
    }
}
