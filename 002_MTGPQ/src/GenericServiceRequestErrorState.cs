/*
 * Shows an error popup for a failed service request and turns the pressed button into a
 * transition. The layout and the message come from the static GenericServiceRequestModel, which
 * the request state fills before moving here. Button0 retries by targeting
 * GenericServiceRequestState two levels up, and Button1 returns to the grandparent with a
 * UserCanceld status.
 */
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using Lorrorio.Core;
using MTGPQ.Events;
using MTGPQ.Service;
using Lorrorio.Localization;
using UnityEngine;

public class GenericServiceRequestErrorState : PresentationStateImplementation
{ 
    [SerializeField] private PresentationHostComponent _genericPopupPresentation;

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            RunSubPresentation subPresentation = RunSubPresentation.Create(_genericPopupPresentation);
            // ErrorRetryCancel is chosen only when the request state allowed cancelling; both
            // layouts still receive a Button1 label.
            if (GenericServiceRequestModel.AllowCancelOnError)
            {
                subPresentation.AddParameter("Layout", "ErrorRetryCancel");
            }
            else
            {
                subPresentation.AddParameter("Layout", "ErrorRetry");
            }
            subPresentation.AddParameter("Title", Localization.GetString("General_ErrorRetry_Header"));
            // The model's Error holds the request's client error message, used here as a
            // localization key; it is null when the request carried no error object.
            subPresentation.AddParameter("Desc", Localization.GetString(GenericServiceRequestModel.Error));
            subPresentation.AddParameter("Button0", Localization.GetString("General_Retry"));
            subPresentation.AddParameter("Button1", Localization.GetString("General_CancelButton"));
            yield return status.SetWait(subPresentation.Run(new string[] { "GenericPopupState" }));

            // The pressed button is read from the popup host's ActiveTargetName once its flow has
            // ended, and compared with the GenericPopupEvents names.
            if (_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button0.ToString())
            { 
                var transition = new RelativeTarget();
                transition.SetPath(false, Presentation.StatesGuid, "..", "..", "~GenericServiceRequestState");
                yield return status.SetReturn(transition);
            } 

            if (_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString())
            {
                //back to parent with request cancel status
                var transition = new RelativeTarget();
                transition.SetPath(false, Presentation.StatesGuid, "..", "..");
                // The cancel status replaces the request's real status, so the caller receives
                // UserCanceld instead of the error.
                transition.AddData<ServiceRequestStatus>("ServiceRequestStatus", ServiceRequestStatus.UserCanceld);
                yield return status.SetReturn(transition);
            }
            // If the popup ended on neither button, no return is set before the break.
            yield return status.SetBreak();

        }
    }
}
