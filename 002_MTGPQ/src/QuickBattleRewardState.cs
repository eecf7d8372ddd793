/*
 * Shows the quick-battle rewards screen. Preload loads its UI scene additively, and Resolve waits
 * for the scene's context and enables it. CheckTransition sends a back click to the parent state,
 * and Exit destroys the context root and unloads the scene. Each phase loops forever, yielding
 * SetReady at the top of every pass.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuickBattleRewardState : PresentationStateImplementation
{
    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    MTGPQ.Events.GenericStateEventDispatcher _genericEventDispatcher;

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync("scene_UI_QuickBattleRewards", LoadSceneMode.Additive));
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            // Enabling waits until the loaded scene's context is available from the repo.
            var context = _contextRepo.WaitContext<QuickBattleRewardContext>();
            yield return status.SetWait(context);

            context.Current.enabled = true;
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        var relativeTarget = new RelativeTarget();
        EventGates eventGates = new EventGates(_genericEventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            relativeTarget.Reset();

            // -1 means no gate fired; only OnBackClicked leads anywhere, and other generic events
            // are ignored.
            int gateId = -1;
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                MTGPQ.Events.GenericStateEvents eventsId = (MTGPQ.Events.GenericStateEvents)gateId;
                switch (eventsId)
                {
                    case MTGPQ.Events.GenericStateEvents.OnBackClicked:
                        // ".." from this state's guid targets the parent state.
                        relativeTarget.SetPath(random: false,
                                startGuid: Presentation.StatesGuid,
                                path: new string[] { ".." });
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }
            }

            // Gates are reset on every pass so one click isn't acted on twice.
            eventGates.ResetGates();
            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            var context = _contextRepo.GetContext<QuickBattleRewardContext>();
            GameObject.DestroyImmediate(context.Root);

            // The name must match the scene loaded in Preload.
            SceneManager.UnloadScene("scene_UI_QuickBattleRewards");
            yield return status.SetBreak();
        }
    }
}
