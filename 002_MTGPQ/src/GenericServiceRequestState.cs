/*
 * Runs one service request from the RequestFactory parameter, with or without a waiting popup, and
 * routes the flow by its result. A cancelled or successful request returns to the parent. A failed
 * one stores its message and its cancel and retry flags in GenericServiceRequestModel and then
 * moves to GenericServiceRequestErrorState, whose retry button targets this state again. The
 * request's status is attached to the transition in every case.
 */
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using Lorrorio.Core;
using MTGPQ.Service;
using UnityEngine;

public class GenericServiceRequestState : PresentationStateImplementation
{
    [SerializeField] PresentationHostComponent _genericPopupPresentation;

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            IServiceRequestFactory serviceRequestFactory = Presentation.GetParameter<IServiceRequestFactory>("RequestFactory");
            string desc = Presentation.GetParameter<string>("Text");
            // Defaults are popup shown, cancel on error off and retry on; Text has no default.
            bool showWaitingPopup = Presentation.GetParameter<bool>("ShowWaitingPopup", true);
            bool allowCancelOnError = Presentation.GetParameter<bool>("AllowCancelOnError", false);
            bool bAllowRetry = Presentation.GetParameter<bool>("AllowRetry", true);

            ServiceRequest request = serviceRequestFactory.GetServiceRequest();
            if (showWaitingPopup)
            {
                yield return status.SetWait(RunSubPresentation.Create(_genericPopupPresentation)
                    .AddParameter("Layout", "WaitingPopup")
                    .AddParameter("CoreTask", CoreTask.Wrap(request))
                    .AddParameter("Desc", desc)
                    .Run(new string[] { "GenericPopupState", "GenericPopupWaitingState" }));
            }
            else
            {
                // Without the popup the request is wrapped as a CoreTask and waited on directly,
                // so the checks below run at the same point either way.
                yield return status.SetWait(CoreTask.Wrap(request));
            }
            //discard defaults
            var transition = new RelativeTarget();
            // Cancellation is checked before errors, so a cancelled request that also reports an
            // error still returns to the parent.
            if (request.HasBeenCanceled)
            {
                transition.SetPath(false, Presentation.StatesGuid, "..");
            }
            else if (request.HasError)
            {
                // The model is filled before the transition because the error state reads its
                // layout and message from the model, not from the transition data.
                GenericServiceRequestModel.Error = request.Error != null ? request.Error.ClientErrorMessage : null;
                GenericServiceRequestModel.AllowCancelOnError = allowCancelOnError;
                GenericServiceRequestModel.AllowRetry = bAllowRetry;
                transition.SetPath(false, Presentation.StatesGuid, "GenericServiceRequestErrorState");
            }
            else
            {
                transition.SetPath(false, Presentation.StatesGuid, "..");
            }

            transition.AddData<IServiceRequestStatus>("ServiceRequestStatus", request.Status);
            yield return status.SetReturn(transition);

            yield return status.SetBreak();
        }
    }
}
