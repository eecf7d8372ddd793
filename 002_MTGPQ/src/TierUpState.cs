/*
 * Presents the tier-up screen as a presentation state. Preload loads its scene additively.
 * CheckTransition waits for the dispatcher's Exit event and then targets the parent state. Exit
 * destroys the root object held in the scene's TierUpContext, so that context must be in the repo
 * by the time Exit runs.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class TierUpState : PresentationStateImplementation
{
    private const string SceneName = "scene_UI_TierUp";

    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    [SerializeField]
    private TierUpEventDispatcher _eventDispatcher;
    
    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(
                SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();
        EventGates eventGates = new EventGates(_eventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            relativeTarget.Reset();

            int gateId = -1;

            // An Exit event sets the path ".." relative to this state; any other event id leaves
            // the target unset, so nothing is returned.
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                switch ((TierUpEvent)gateId)
                {
                    case TierUpEvent.Exit:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                }

                if (relativeTarget.IsSet)
                    yield return status.SetReturn(relativeTarget);
            }

            // Gates are reset on each pass before restarting, so a raised event is handled only
            // once.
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

            var stateContext = _contextRepo.GetContext<TierUpContext>();
            // DestroyImmediate removes the root at once rather than at the end of the frame.
            DestroyImmediate(stateContext.Root);

            yield return status.SetBreak();
        }
    }
}
