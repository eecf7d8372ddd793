/*
 * Fetches the custom event list through a shared backend request sub-presentation, then hands
 * control back to the parent state. Resolve runs the request once per pass and breaks when the
 * sub-presentation has finished. CheckTransition always targets "..", whatever the request
 * returned.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using Lorrorio.Localization;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

public class InitCustomEventState : PresentationStateImplementation
{
    /// <summary>
    /// Host for the shared service-request presentation that runs the backend call. It is assigned
    /// in the Unity inspector and must be set before Resolve runs.
    /// </summary>
    [SerializeField]
    private PresentationHostComponent _genericServiceRequestPresentation;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        // Each pass of the loop is one entry into the state: yield Ready, do the work, then Break.
        while (true)
        {
            yield return status.SetReady();
            IServiceRequestFactory requestGetAllEventsFactory = ServiceRequestFactory.CreateFactory(CustomEventService.GetCustomEventList);
            IEnumerator<Target> runGetAllEvent = RunSubPresentation
                        .Create(_genericServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestGetAllEventsFactory)
                        .AddParameter("Text", Localization.GetString("GameEvent_GetAllEvents"))
                        .AddParameter("DescKey", "GameEvent_GetAllEvents")
                        .AddParameter("DestroyLoadingOnError", true)
                        .Run("GenericBackendServiceRequestState");
            // Resolve stays suspended here until the request sub-presentation finishes. The
            // fetched list is not read in this state.
            yield return status.SetWait(runGetAllEvent);
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            // ".." points the flow at the parent of this state, so the state always exits upward
            // once Resolve has finished.
            RelativeTarget target = new RelativeTarget();
            target.SetPath(false, Presentation.StatesGuid,
                ".."
                );

            yield return status.SetReturn(target);
            yield return status.SetBreak();
        }
    }
}
