/*
 * Drives the player-agreement step of the flow. It logs that the agreement was shown, runs a
 * generic popup with the AcceptAgreement layout, and then runs a backend request that accepts the
 * terms through ProfileService. Once that request's presentation finishes, it logs acceptance and
 * registration. Resolve awaits each sub-presentation through the flow status before starting the
 * next, and CheckTransition then returns the flow to the parent state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using Solmevio.Trigger;

public class AcceptAgreementState: PresentationStateImplementation
{
    [SerializeField]
    private PresentationHostComponent _genericPopupPresentation;
    [SerializeField]
    private PresentationHostComponent _genericBackendServiceRequestPresentation;
    
    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        bool bProceed = false;
        SingletonBehaviour<MixpanelManager>.Instance.TrackPlayerAgreementShow();
        // Trigger events registered against this state are removed before the popup opens and
        // removed again once the popup's wait ends.
        RenrenorTriggerManager.RemoveEvent(this);
        MainMenuEventDispatcher pMainMenuEventDispatcher = ApplicationContextProxy.MainMenuEventDispatcher;
        while(true)
        {
                var confirmationPopup = RunSubPresentation.Create(this._genericPopupPresentation)
                    .AddParameter("Layout", "AcceptAgreement")
                    .AddParameter("Desc", Localization.GetString("Login_Agreement_Description"))
                    .Run("GenericPopupState");
                yield return status.SetWait(confirmationPopup);

                RenrenorTriggerManager.RemoveEvent(this);
                
                // Wrapping the call in a lambda means AcceptTerms(true) is not invoked here, only
                // when the generic request state uses the factory.
                var requestFactory = ServiceRequestFactory.CreateFactory(() => ProfileService.AcceptTerms(true));

                var run = RunSubPresentation.Create(this._genericBackendServiceRequestPresentation)
                    .AddParameter("RequestFactory", requestFactory)
                    .AddParameter("Text", Localization.GetString("Service_Profile_Retrieve"))
                    .Run("GenericBackendServiceRequestState");
                yield return status.SetWait(run);
                // These analytics calls run only after the request sub-presentation's wait has
                // completed.
                SingletonBehaviour<MixpanelManager>.Instance.TrackPlayerAgreementAcceptance(true);
                SingletonBehaviour<MixpanelManager>.Instance.TrackPlayerRegistration();

                // SetBreak is yielded at the end of the first pass, so the loop body is not meant
                // to repeat within one resolve.
                yield return status.SetBreak();
        }
    }

    private IEnumerator WaitSeconds(float fSeconds)
    {
        yield return new WaitForSeconds(fSeconds);
    }

    /// <summary>
    /// Compares the name of the target the popup currently holds with the enum name of
    /// GenericPopupEvents.Button1.
    /// </summary>
    private bool IsConfirmed(IEnumerator<Target> pConfirmationPopup)
    {
        return pConfirmationPopup.Current.Name == GenericPopupEvents.Button1.ToString();
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            RelativeTarget target = new RelativeTarget();
            // The ".." path under the states GUID targets the parent state, which CheckTransition
            // returns to after a single ready pass.
            target.SetPath(false, Presentation.StatesGuid, "..");
            yield return status.SetReturn(target);
            yield return status.SetBreak();
        }
    }
    
    /// <summary>
    /// Trigger handler that records in analytics that the agreement was read; the event argument is
    /// not used.
    /// </summary>
    protected void OnClickUrl(RenrenorTriggerEvent pEvent)
    {
        SingletonBehaviour<MixpanelManager>.Instance.UpdatePlayerAgreementRead();
    }
}
