/*
 * Handles a failed backend request by showing an error popup whose layout and buttons follow the
 * retry and cancel flags in GenericServiceRequestModel, then routing either back to
 * ~GenericBackendServiceRequestState to retry or two levels up with a ServiceRequestStatus
 * describing the cancel. Resolve clears _autoRetry each time the state is entered, and
 * CheckTransition reads it to skip the popup and retry directly.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Localization;
using UnityEngine;
using MTGPQ.Events;
using MTGPQ.Service;

public class GenericBackendServiceRequestErrorState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationHostComponent _genericPopupPresentation;

    [SerializeField]
    private PresentationHostComponent _loginPresentation;

    /// <summary>
    /// When true, CheckTransition retries at once without a popup; Resolve resets it to false on
    /// every entry.
    /// </summary>
    private bool _autoRetry;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            _autoRetry = false;
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            if (_autoRetry)
            {
                RelativeTarget target = new RelativeTarget();
                target.SetPath(false, 
                    Presentation.StatesGuid, 
                    "..",
                    "..",
                    "~GenericBackendServiceRequestState");
                yield return status.SetReturn(target);
            }
            else
            {
                RunSubPresentation subPresentation = RunSubPresentation.Create(_genericPopupPresentation);

                Debug.Log("Error with AllowRetry = " + GenericServiceRequestModel.AllowRetry);

                // Three layouts: no retry gives an InfoPopup with no button labels set here, retry
                // with cancel gives Button0 Cancel and Button1 Retry, and retry alone gives
                // Button0 Retry. The button handling after the popup relies on this same mapping.
                if (!GenericServiceRequestModel.AllowRetry)
                {
                    subPresentation.AddParameter("Layout", "InfoPopup");
                }
                else if (GenericServiceRequestModel.AllowCancelOnError)
                {
                    subPresentation.AddParameter("Layout", "ErrorRetryCancel");
                    subPresentation.AddParameter("Button0", Localization.GetString("General_CancelButton"));
                    subPresentation.AddParameter("Button1", Localization.GetString("General_Retry"));
                }
                else
                {
                    subPresentation.AddParameter("Layout", "ErrorRetry");
                    subPresentation.AddParameter("Button0", Localization.GetString("General_Retry"));
                }

                // A non-empty Title is treated as a localization key; an empty or null one falls
                // back to the default error header. The Error text is likewise looked up as a key.
                if (string.IsNullOrEmpty(GenericServiceRequestModel.Title))
                {
                    subPresentation.AddParameter("Title", Localization.GetString("General_ErrorRetry_Header"));
                }
                else
                {
                    subPresentation.AddParameter("Title", Localization.GetString(GenericServiceRequestModel.Title));
                }

                subPresentation.AddParameter("Desc", Localization.GetString( GenericServiceRequestModel.Error ));

                IEnumerator<Target> run = subPresentation.Run("GenericPopupState");

                yield return status.SetWait(run);

                // Without retry, any dismissal returns two levels up with an error status, so the
                // caller sees a failure rather than success.
                if (!GenericServiceRequestModel.AllowRetry)
                {
                    Debug.Log("forced to not retry. Cancelled");
                    RelativeTarget target = new RelativeTarget();
                    target.SetPath(false, 
                        Presentation.StatesGuid, 
                        "..",
                        "..");
                    target.AddData("ServiceRequestStatus", ServiceRequestStatus.CreateError("Forced Cancel"));
                    yield return status.SetReturn(target);
                }
                else if (GenericServiceRequestModel.AllowCancelOnError)
                {
                    // Button0 cancels and returns UserCanceld to the caller; Button1 retries from
                    // the request state.
                    if (_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button0.ToString())
                    {
                        //  Cancel
                        RelativeTarget target = new RelativeTarget();
                        target.SetPath(false, 
                            Presentation.StatesGuid, 
                            "..",
                            "..");
                        target.AddData("ServiceRequestStatus", ServiceRequestStatus.UserCanceld);
                        yield return status.SetReturn(target);
                    }
                    
                    if (_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString())
                    {
                        //  Retry
                        RelativeTarget target = new RelativeTarget();
                        target.SetPath(false,
                            Presentation.StatesGuid,
                            "..",
                            "..",
                            "~GenericBackendServiceRequestState");
                        yield return status.SetReturn(target);
                    }
            
                }
                else if (_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button0.ToString())
                {
                    //  Retry
                    RelativeTarget target = new RelativeTarget();
                    // In the retry-only layout Button0 is the Retry button, so it leads back to
                    // the request state.
                    target.SetPath(false,
                        Presentation.StatesGuid,
                        "..",
                        "..",
                        "~GenericBackendServiceRequestState");
                    yield return status.SetReturn(target);
                }
            }

            // A popup result that matches no branch sets no return target, and the pass ends here.
            yield return status.SetBreak();
        }
    }
}
