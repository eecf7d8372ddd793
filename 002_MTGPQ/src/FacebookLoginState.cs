/*
 * Drives Facebook sign-in as a presentation state. Resolve first runs a generic service request
 * for the Facebook SDK login. Only if that succeeds does it run a second request: an account
 * migration when the presentation has a "Migrate" parameter, or a plain backend Facebook login
 * otherwise. Each request runs as a sub-presentation, and its outcome is read back as a service
 * request status once the wait ends. Depending on the outcome, the shared user profile's
 * auto-login flags are updated, the profile reverts to a guest, Facebook is logged out, or an
 * application restart event is triggered. CheckTransition then returns to the parent state, and
 * Exit does nothing.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;
using MTGPQ.Events;
using Lorrorio.Localization;

public class FacebookLoginState : PresentationStateImplementation
{
    #region Variables
    /// <summary>
    /// Host for the generic service request sub-presentation. It runs both the SDK login and the
    /// plain backend login, and Resolve reads both results from its active target.
    /// </summary>
    [SerializeField] private PresentationHostComponent _genericServiceRequestPresentation = null;

    /// <summary>
    /// Host for the backend request variant, used only for the migration call.
    /// </summary>
    [SerializeField] private PresentationHostComponent _genericBackendServiceRequestPresentation = null;

    /// <summary>
    /// Host for the warning popup shown when migration ends with a 409 error.
    /// </summary>
    [SerializeField] private PresentationHostComponent _genericPopupPresentation = null;
    #endregion

    #region Public Methods
    /// <summary>
    /// Each loop pass runs the whole sign-in once: report ready, run the requests in order, then
    /// break. The second request starts only after the first reports Success. Cancel or error on
    /// the first step ends the pass after logging out of Facebook.
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // The call is wrapped in a lambda, so the factory makes the call rather than this
            // line. The false argument is passed through as is.
            IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(() => FacebookService.LoginFacebook(false));
            IEnumerator<Target> run = RunSubPresentation.Create(_genericServiceRequestPresentation)
                .AddParameter("RequestFactory", requestFactory)
                .AddParameter("Text", Localization.GetString("Service_Facebook_Login"))
                .AddParameter("AllowCancelOnError", true)
                .Run(StateLoader.StateGenericServiceRequest);

            yield return status.SetWait(run);

            // The result is taken from the host's active target after the wait. The migration
            // branch reads it from run.Current instead. Both use
            // ServiceRequestStatus.ParameterName as the key.
            IServiceRequestStatus serviceRequestStatus = _genericServiceRequestPresentation.Presentation.ActiveTarget.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName);

            if (serviceRequestStatus.State == ServiceRequestStatusState.Success)
            {
                // Only the presence of "Migrate" is checked, not its value.
                // FacebookPopupLoginState sets it when it runs this state from its Facebook
                // button.
                if (Presentation.HasParameter("Migrate"))
                {
                    requestFactory = ServiceRequestFactory.CreateFactory(LoginService.Migrate);
                    run = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestFactory)
                        .AddParameter("Text", Localization.GetString("Service_Migrate"))
                        .AddParameter("TreatErrorAsSuccess", 409)
                        .Run(StateLoader.StateGenericBackendServiceRequest);

                    yield return status.SetWait(run);
                    // Read from run.Current, the last target of the finished run, as the concrete
                    // ServiceRequestStatus type.
                    ServiceRequestStatus migrateStatus = run.Current.GetData<ServiceRequestStatus>(ServiceRequestStatus.ParameterName);

                    // A 409 error leads to a two-button popup. Button1 is labelled Yes and logs in
                    // to the existing Facebook account. Button0 is labelled No and keeps the
                    // current guest profile.
                    if (migrateStatus.State == ServiceRequestStatusState.Error && migrateStatus.Error.StatusCode == 409)
                    {
                        IEnumerator<Target> confirmationPopup = RunSubPresentation.Create(_genericPopupPresentation)
                            .AddParameter("Layout", GenericPopupLayout.ErrorRetryCancel.ToString())
                            .AddParameter("Title", Localization.GetString("Basic_Popup_Warning_Title"))
                            .AddParameter("Desc", Localization.GetString("Service_Migrate_FBAcountAlreadyExists"))
                            .AddParameter("Button0", Localization.GetString("General_NoButton"))
                            .AddParameter("Button1", Localization.GetString("General_YesButton"))
                            .Run(StateLoader.StateGenericPopup);

                        yield return status.SetWait(confirmationPopup);

                        // Yes: instead of migrating, log in with Facebook through the generic
                        // request presentation.
                        if (confirmationPopup.Current.Name == GenericPopupEvents.Button1.ToString())
                        {
                            requestFactory = ServiceRequestFactory.CreateFactory(LoginService.LoginFacebook);
                            run = RunSubPresentation.Create(_genericServiceRequestPresentation)
                                .AddParameter("RequestFactory", requestFactory)
                                .AddParameter("Text", Localization.GetString("Service_Login_LoginFacebook"))
                                .AddParameter("AllowCancelOnError", true)
                                .Run(StateLoader.StateGenericServiceRequest);

                            yield return status.SetWait(run);

                            serviceRequestStatus = _genericServiceRequestPresentation.Presentation.ActiveTarget.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName);

                            if (serviceRequestStatus.State == ServiceRequestStatusState.Success)
                            {
                                // The stored LastEncounterUnlock preference is removed before the
                                // profile switches and the app restarts.
                                if (PlayerPrefs.HasKey("LastEncounterUnlock"))
                                {
                                    PlayerPrefs.DeleteKey("LastEncounterUnlock");
                                }

                                ApplicationContextProxy.UserProfile.ValidInfo = true;
                                ApplicationContextProxy.UserProfile.FacebookAutoLogin = true;
                                ApplicationContextProxy.UserProfile.GuestAutoLogin = false;
                                ApplicationContextProxy.UserProfile.Save();
                                // The restart comes only after Save, so the new auto-login flags
                                // are already stored when it fires.
                                ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                            }
                            else
                            {
                                // On failure the login info is invalidated, but no restart is
                                // triggered; the pass simply ends.
                                ApplicationContextProxy.UserProfile.InvalidateLoginInfo();
                            }
                        }

                        // This is a separate check rather than an else. If the popup ended on any
                        // other event, neither branch runs and the profile is left unchanged.
                        if (confirmationPopup.Current.Name == GenericPopupEvents.Button0.ToString())
                        {
                            ApplicationContextProxy.UserProfile.ResetFbInfo();
                            // Reinitialises as a guest with the profile's own ProfileId and Token,
                            // so the current guest identity is kept. No restart follows in this
                            // branch.
                            ApplicationContextProxy.UserProfile.InitAsGuestUser(ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Token);
                            ApplicationContextProxy.UserProfile.InitTutorials();
                        }
                    }
                    else if (migrateStatus.State == ServiceRequestStatusState.Success)
                    {
                        // Migration succeeded: auto-login switches from guest to Facebook, the
                        // profile is saved and the app restarts. ValidInfo is not touched here,
                        // unlike the login branches.
                        ApplicationContextProxy.UserProfile.FacebookAutoLogin = true;
                        ApplicationContextProxy.UserProfile.GuestAutoLogin = false;
                        ApplicationContextProxy.UserProfile.Save();
                        ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                    }
                    else
                    {
                        // Any other migration result, including an error other than 409, reverts
                        // to the guest profile as the No branch does, but here the application
                        // also restarts.
                        ApplicationContextProxy.UserProfile.ResetFbInfo();
                        ApplicationContextProxy.UserProfile.InitAsGuestUser(ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Token);
                        ApplicationContextProxy.UserProfile.InitTutorials();
                        ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                    }
                }
                else
                {
                    requestFactory = ServiceRequestFactory.CreateFactory(LoginService.LoginFacebook);
                    run = RunSubPresentation.Create(_genericServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestFactory)
                        .AddParameter("Text", Localization.GetString("Service_Login_LoginFacebook"))
                        .AddParameter("AllowCancelOnError", true)
                        .Run(StateLoader.StateGenericServiceRequest);

                    yield return status.SetWait(run);
                    
                    serviceRequestStatus = _genericServiceRequestPresentation.Presentation.ActiveTarget.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName);

                    if (serviceRequestStatus.State == ServiceRequestStatusState.Success)
                    {
                        ApplicationContextProxy.UserProfile.ValidInfo = true;
                        ApplicationContextProxy.UserProfile.FacebookAutoLogin = true;
                        ApplicationContextProxy.UserProfile.GuestAutoLogin = false;
                        // Success saves the profile without a restart; the flow goes on to
                        // CheckTransition.
                        ApplicationContextProxy.UserProfile.Save();
                    }
                    else
                    {
                        // Failure is reported to analytics as an unsuccessful Facebook login. Then
                        // the SDK session is logged out, login info is invalidated and the app
                        // restarts.
                        MixpanelManager.Instance.TrackLogin("Facebook", false, ApplicationContextProxy.UserProfile.Tester, ApplicationContextProxy.VersionModel.GetAppsig());
                        Facebook.Unity.FB.LogOut();
                        ApplicationContextProxy.UserProfile.InvalidateLoginInfo();
                        ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                    }
                }
            }
            else if (serviceRequestStatus.State == ServiceRequestStatusState.UserCanceled)
            {
                // A cancelled SDK login only logs out; the profile is left as it was and no
                // restart happens.
                Facebook.Unity.FB.LogOut();
            }
            else
            {
                // Any other SDK login result logs out, invalidates the stored login info and
                // restarts.
                Facebook.Unity.FB.LogOut();
                ApplicationContextProxy.UserProfile.InvalidateLoginInfo();
                ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
            }

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    /// <summary>
    /// Whatever Resolve did, this returns to the parent through the ".." path relative to the
    /// presentation's states.
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        
        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            RelativeTarget relativeTarget = new RelativeTarget();

            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");

            yield return status.SetReturn(relativeTarget);

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }
    #endregion
}
