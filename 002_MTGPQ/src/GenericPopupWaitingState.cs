/*
 * Holds a popup flow until the CoreTask parameter completes, if one is given, and otherwise
 * returns on the first pass.
 */
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using MTGPQ.Events;
using Lorrorio.Core;
using MTGPQ.Service;
using UnityEngine;

public class GenericPopupWaitingState : PresentationStateImplementation
{
    [SerializeField] private GenericPopupEventDispatcher _eventDispatcher;

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            if (Presentation.HasParameter("CoreTask"))
            {
                CoreTask task = Presentation.GetParameter<CoreTask>("CoreTask");
                //wait for core task to complete
                yield return status.SetWait(task);
            }

            var transition = new RelativeTarget();
            // The transition is named CoreTaskDone and its path climbs two levels from this state,
            // so the flow that ran the popup can tell this exit apart.
            transition.SetName("CoreTaskDone").SetPath(false, Presentation.StatesGuid, "..", "..");
            yield return status.SetReturn(transition);

            yield return status.SetBreak();
        }
    }
}
