/*
 * Works through the queue of pending backend service requests held by the application context.
 * Each request runs through the generic backend request sub-presentation, and its result is
 * reported back by id. Resolve handles the requests one at a time until the repo reports none
 * pending, and CheckTransition then returns straight to the parent state. No scene is loaded, and
 * neither Preload nor Exit is overridden.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;

public class ProcessBackendServiceRequestState : PresentationStateImplementation
{
    [SerializeField]
    PresentationHostComponent _genericBackendServiceRequestPresentation;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
		{
            yield return status.SetReady();

            BackendServiceRequestRepo backendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
            int id;
            string text;
            string textKey;
            IServiceRequestFactory serviceRequestFactory;
            BackendServiceRequestSettings settings;
            
            // The loop ends when GetNextPendingBackendServiceRequest returns false; with an empty
            // queue the body never runs and Resolve breaks at once.
            while (backendServiceRequestRepo.GetNextPendingBackendServiceRequest(out id, out text, out textKey, out serviceRequestFactory, out settings))
            {
                // Each BackendServiceRequestSettings flag is passed as its own named parameter,
                // together with the request's factory, text and description key.
                var services = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                    .AddParameter("RequestFactory", serviceRequestFactory)
                    .AddParameter("Text", text)
                    .AddParameter("DescKey", textKey)
                    .AddParameter("ShowWaitingPopup", settings.ShowWaitingPopup)
                    .AddParameter("AllowCancelOnError", settings.AllowCancelOnError)
                    .AddParameter("TreatErrorAsSuccess", settings.TreatErrorAsSuccess)
                    .AddParameter("TreatErrorsAsSuccess", settings.TreatErrorsAsSuccess)
                    .AddParameter("DestroyLoadingOnError", settings.DestroyLoadingOnError)
                    .AddParameter("DestroyLoadingOnErrorAsSuccess", settings.DestroyLoadingOnErrorAsSuccess)
                    .Run(new[] { "GenericBackendServiceRequestState" });

                yield return status.SetWait(services);

                // The result is read from the finished sub-presentation's data under
                // ServiceRequestStatus and handed back with the request's id, so the next request
                // starts only after this one has completed.
                var serviceRequestStatus = services.Current.GetData<IServiceRequestStatus>("ServiceRequestStatus");

                backendServiceRequestRepo.CompleteBackendServiceRequest(id, serviceRequestStatus);
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        while (true)
		{
            yield return status.SetReady();
            // No event is awaited: as soon as CheckTransition runs, it targets the parent state.
            relativeTarget.SetPath(false, Presentation.StatesGuid, new[] { ".." });
            yield return status.SetReturn(relativeTarget);
            yield return status.SetBreak();
        }
    }
}
