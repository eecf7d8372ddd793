/*
 * Runs the social screen. It loads the social scene and enables its context, then handles Back and
 * referral-code validation. Validation runs a generic backend-request sub-presentation around
 * ProfileService.ValidateReferralCode and waits for its result. Any rewards in the response
 * replace RewardController.CurrentRewards and fire OnClaimReward. The ReferralCodeController is
 * then told whether validation succeeded. Back returns a relative target to "..". Exit destroys
 * the context root and starts unloading the scene.
 */
using Lorrorio.Core;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using H = Lorrorio.Localization.Localization;
using SM = UnityEngine.SceneManagement.SceneManager;

public class SocialState : PresentationStateImplementation 
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;
    [SerializeField] 
    private SocialEventDispatcher _socialEventDispatcher;
    [SerializeField] 
    private PresentationHostComponent _genericBackendServiceRequestPresentation;

    private const string SceneName = "scene_UI_Social";

    /// <summary>
    /// Called each time this state is the target of a presentation.
    /// Load all ressource needed to show this state
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Preload() 
    {
        var status = new FlowExecutionStatus();

        do 
        {
            yield return status.SetReady();

            // Additive, so Exit has to unload the scene by the same SceneName.
            yield return status.SetWaitAsyncOperation(SM.LoadSceneAsync( SceneName, LoadSceneMode.Additive ));
        
            yield return status.SetBreak();
        }
        while (true);
    }
    /// <summary>
    /// Called each time this state is the target of a presentation.
    /// Prepare the ihm for this transition.
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Resolve() 
    {
        var status = new FlowExecutionStatus();

        do
        {
            yield return status.SetReady();

            IEnumerator<SocialContext> context = _contextRepo.WaitContext<SocialContext>();
            yield return status.SetWait(context);

            // The context is enabled only after the repo yields it, so whatever it drives starts
            // only once Resolve reaches this point.
            context.Current.enabled = true;

            yield return status.SetBreak();
        } 
        while (true);
    }
    /// <summary>
    /// Called after Resolve until we find a result
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> CheckTransition() 
    {
        var status = new FlowExecutionStatus();

        var relativeTarget = new RelativeTarget();

        EventGates eventGates = new EventGates(_socialEventDispatcher);

        do
        {
            yield return status.SetReady();

            relativeTarget.Reset();

            int gateId = -1;

            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                SocialEvent stateEvent = (SocialEvent)gateId;

                switch(stateEvent)
                {
                    case SocialEvent.Back:
                        {
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                            break;
                        }
                    case SocialEvent.ValidateReferralCode:
                        {
                            // The controller is found in the loaded scenes each time the event
                            // fires; its Code is read once, before the request starts.
                            var referralCodeController = FindObjectOfType<ReferralCodeController>();
                            var code = referralCodeController.Code;

                            // The lambda captures the local code, so the request sends the value
                            // read above even if the input changes later.
                            var requestCodeFactory = ServiceRequestFactory.CreateFactory(
                                () => ProfileService.ValidateReferralCode(code));

                            // "AllowCancelOnError" is true here; the sub-presentation returns a
                            // Target that is expected to carry a ServiceRequestStatus.
                            IEnumerator<Target> runCode = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                                .AddParameter("RequestFactory",
                                    requestCodeFactory)
                                .AddParameter("Text", H.GetString("Service_Validate_code"))
                                .AddParameter("AllowCancelOnError", true)
                                .Run("GenericBackendServiceRequestState");
                            // CheckTransition is suspended until the sub-presentation finishes;
                            // runCode.Current then holds the returned Target.
                            yield return status.SetWait(runCode);

                            var serviceCodeRequestStatus =
                                runCode.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");

                            // Left empty when the response omits an id, so OnValidationSuccess
                            // receives "" rather than null.
                            string referrerId = string.Empty;
                            string primaryReferrerId = string.Empty;

                            // The payload is processed whenever it is present, before State is
                            // checked, so rewards can be granted even when State is not Success.
                            if (serviceCodeRequestStatus.Payload != null)
                            {
                                var validationResult = (ServiceResponseReferralCodeValidation) serviceCodeRequestStatus.Payload;
                                if (!string.IsNullOrEmpty(validationResult.ReferrerId))
                                {
                                    referrerId = validationResult.ReferrerId;
                                }
                                if (!string.IsNullOrEmpty(validationResult.PrimaryReferrerId))
                                {
                                    primaryReferrerId = validationResult.PrimaryReferrerId;
                                }
                                if (validationResult.AddedRewards != null)
                                {
                                    // The rewards list is cleared before the new items are added,
                                    // so only this referral's rewards remain; RewardSource is set
                                    // before OnClaimReward fires.
                                    List<RewardData> rewards = NetworkSerializationUtilities.ConvertServerItemsToRewards(validationResult.AddedRewards);
                                    RewardController.CurrentRewards.Clear();
                                    RewardController.CurrentRewards.AddRange(rewards);
                                    SingletonBehaviour<MixpanelManager>.Instance.RewardSource = "Referral";
                                    ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnClaimReward);
                                }
                            }

                            // Every State other than Success, including a cancel, goes to
                            // OnValidationFailure.
                            if (serviceCodeRequestStatus.State == ServiceRequestStatusState.Success)
                            {
                                referralCodeController.OnValidationSuccess(referrerId, primaryReferrerId);
                                SocialController socialController = FindObjectOfType<SocialController>();

                                socialController.RefreshInviteCount();
                            }
                            else
                            {
                                referralCodeController.OnValidationFailure();
                            }

                            // No relative target is set, so the state stays active and polling
                            // resumes on the next pass.
                            break;
                        }
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }
            }

            // Clearing the gates stops a handled event from being acted on again on the next pass.
            eventGates.ResetGates();
            yield return status.SetRestart();
        }
        while (true);
    }

    /// <summary>
    /// Called once after the transition is resolved
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Exit() 
    {
        var status = new FlowExecutionStatus();

        do
        {
            yield return status.SetReady();

            var context = _contextRepo.GetContext<SocialContext>();
            // The root is destroyed at once, before the scene unload is requested.
            DestroyImmediate(context.Root);

            Scene scene = SM.GetSceneByName(SceneName);
            if(scene.IsValid() && scene.isLoaded)
            {
                // The unload is started but not waited on; SetBreak follows straight away.
                SceneManager.UnloadSceneAsync(SceneName);
            }
            yield return status.SetBreak();
        }
        while(true);
    }
}
