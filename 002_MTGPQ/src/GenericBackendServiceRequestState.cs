/*
 * Runs one backend request on each pass of a flow state, either behind a waiting popup or waited
 * on directly, then picks where the flow goes from the result. Presentation parameters supply the
 * request factory, the popup text and the flags. The title and retry flag are written to the
 * static GenericServiceRequestModel. A 401 response starts a token regeneration: if it succeeds,
 * the target points back at this state; if it fails, the user profile is marked invalid and a
 * restart event is raised. Other errors are either handled as success through TreatErrorsAsSuccess
 * or TreatErrorAsSuccess, or stored in the model before the flow moves to the backend error state.
 */
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using Lorrorio.Core;
using MTGPQ.Service;
using Newtonsoft.Json;
using UnityEngine;
using Lorrorio.Localization;
using MTGPQ.Events;

/// <summary>
/// Flow state whose popup host is set in the inspector; each pass of its loop takes one request
/// from the factory and ends with a return and a break.
/// </summary>
public class GenericBackendServiceRequestState : PresentationStateImplementation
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
            bool showWaitingPopup = Presentation.GetParameter<bool>("ShowWaitingPopup", true);
            bool allowCancelOnError = Presentation.GetParameter<bool>("AllowCancelOnError", false);
            bool allowRetry = Presentation.GetParameter<bool>("AllowRetry", true);

            // This is written on every pass, so when no Title is given the shared model is reset
            // to null rather than keeping the title of an earlier request.
            GenericServiceRequestModel.Title = Presentation.GetParameter<string>("Title", null);
            Debug.Log("allowRetry = " + allowRetry);
            GenericServiceRequestModel.AllowRetry = allowRetry;
            ServiceRequest request = serviceRequestFactory.GetServiceRequest();
            if (showWaitingPopup)
            {
                // The request is wrapped as the popup's CoreTask and the popup runs
                // GenericPopupState and GenericPopupWaitingState, so this state resumes only after
                // the waiting state has seen the task complete.
                yield return status.SetWait(RunSubPresentation.Create(_genericPopupPresentation)
                    .AddParameter("Layout", "WaitingPopup")
                    .AddParameter("CoreTask", CoreTask.Wrap(request))
                    .AddParameter("Desc", desc)
                    .Run(new string[] { "GenericPopupState", "GenericPopupWaitingState" }));
            }
            else
            {
                yield return status.SetWait(request);
            }
            //discard defaults
            var transition = new RelativeTarget();

            // Set once the 401 branch has chosen a target, so the error and success handling below
            // is skipped for that case.
            bool handled = false;

            //401 auto regenerate token
            if (request.HasError && request.Error.StatusCode == 401)
            {
                // The token request is an enumerator of statuses. Its popup text is the Facebook
                // or the guest login string, depending on the user profile.
                IEnumerator<IServiceRequestStatus> tokenServiceRequest = LoginService.GenerateToken();
                if (showWaitingPopup)
                {
                    yield return status.SetWait(RunSubPresentation.Create(_genericPopupPresentation)
                        .AddParameter("Layout", "WaitingPopup")
                        .AddParameter("CoreTask", CoreTask.Wrap(tokenServiceRequest))
                        .AddParameter("Desc", Localization.GetString(ApplicationContextProxy.UserProfile.HasFacebook ? "Service_Login_LoginFacebook" : "Service_Login_LoginGuest"))
                        .Run(new string[] { "GenericPopupState", "GenericPopupWaitingState" }));
                }
                else
                {
                    yield return status.SetWait(tokenServiceRequest);
                }
                // Current is the last status the token enumerator yielded, read after it ran to
                // the end, whether it was driven by the popup's CoreTask or by the direct wait.
                if (tokenServiceRequest.Current.State == ServiceRequestStatusState.Success)
                {
                    transition = new RelativeTarget();
                    // A fresh target replaces the default and points through the parent at
                    // GenericBackendServiceRequestState by its tilde-prefixed name, rather than
                    // returning to the caller.
                    transition.SetPath(false, Presentation.StatesGuid, "..", "~GenericBackendServiceRequestState");
                    handled = true;
                }
                else
                {
                    // Token regeneration failed: any LoadingSceneController is destroyed, the
                    // profile is marked invalid and OnRestart is raised, while the transition
                    // itself returns to the parent.
                    LoadingSceneController loadingController = LoadingSceneController.FindObjectOfType<LoadingSceneController>();
                    if (loadingController != null)
                    {
                        Object.Destroy(loadingController.gameObject);
                    }
                    transition.SetPath(false, Presentation.StatesGuid, "..");
                    ApplicationContextProxy.UserProfile.ValidInfo = false;
                    ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                    handled = true;
                }
            }
            if (!handled)
            {
                //TreatErrorsAsSuccess error codes are treated as normal (200) responses.
                if (request.HasError && Presentation.HasParameter("TreatErrorsAsSuccess") && Presentation.GetParameter<List<int>>("TreatErrorsAsSuccess").Contains(request.Error.StatusCode))
                {
                    LoadingSceneController loadingController = LoadingSceneController.FindObjectOfType<LoadingSceneController>();
                    if (loadingController != null)
                    {
                        Object.Destroy(loadingController.gameObject);
                    }
                    transition.SetPath(false, Presentation.StatesGuid, "..");
                }
                else if (request.HasError && (!Presentation.HasParameter("TreatErrorAsSuccess") || Presentation.GetParameter<int>("TreatErrorAsSuccess") != request.Error.StatusCode)) //error
                {
                    if (Presentation.HasParameter("DestroyLoadingOnError") && Presentation.GetParameter<bool>("DestroyLoadingOnError"))
                    {
                        LoadingSceneController loadingController = LoadingSceneController.FindObjectOfType<LoadingSceneController>();
                        if (loadingController != null)
                        {
                            Object.Destroy(loadingController.gameObject);
                        }
                    }

                    //replace default transition with GenericBackendServiceRequestError
                    GenericServiceRequestModel.Error = request.Error != null ? request.Error.ClientErrorMessage : null;
                    GenericServiceRequestModel.AllowCancelOnError = allowCancelOnError;
                    transition.SetPath(false, Presentation.StatesGuid, "GenericBackendServiceRequestErrorState");
                }
                else //TreatErrorAsSuccess error codes are treated as normal (200) responses.
                {
                    //handle TreatErrorAsSuccess error code as success. No need for error handling state
                    if (request.HasError && Presentation.HasParameter("TreatErrorAsSuccess") &&
                        Presentation.GetParameter<int>("TreatErrorAsSuccess") == request.Error.StatusCode &&
                        Presentation.HasParameter("DestroyLoadingOnErrorAsSuccess") &&
                        Presentation.GetParameter<bool>("DestroyLoadingOnErrorAsSuccess"))
                    {
                        LoadingSceneController loadingController = LoadingSceneController.FindObjectOfType<LoadingSceneController>();
                        if (loadingController != null)
                        {
                            Object.Destroy(loadingController.gameObject);
                        }
                    }

                    transition.SetPath(false, Presentation.StatesGuid, "..");
                }
            }

            // The original request's status is attached on every path, including the 401 paths
            // where the token request decided the target.
            transition.AddData<IServiceRequestStatus>("ServiceRequestStatus", request.Status);
            yield return status.SetReturn(transition);

            yield return status.SetBreak();
        }
    }
}
