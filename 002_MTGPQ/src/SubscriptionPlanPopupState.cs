/*
 * Drives the subscription plan popup as a presentation state. Preload loads or reactivates the
 * popup scene through SceneCache. Resolve waits for the scene's SubscriptionPlanPopupContext and
 * passes the active target's Vip data to its view. CheckTransition turns dispatcher events into a
 * move to the parent state. Exit deactivates the scene instead of unloading it, so a later Preload
 * can reactivate it.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a VIP type and a tier as plain public fields.
/// </summary>
public class SubscriptionPlanPoupParameters
{
    public VIPType m_eType;
    public int m_iTier;
}

public class SubscriptionPlanPopupState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    [SerializeField]
    private SubscriptionPlanPopupEventDispatcher _eventDispatcher;

    private SubscriptionPlanPopupContext _context;
    private DropChancePoupParameters _parameters;

    private string _sceneName = "scene_UI_SubscriptionPlanPopup";

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            // Scene Setup
            yield return status.SetWaitCoroutine(StartCoroutine(SceneCache.LoadOrActivate(_sceneName)));

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            var contextEnumerator = _contextRepo.WaitContext<SubscriptionPlanPopupContext>();
            // The context is checked once right away. Only if it is not yet available is the
            // enumerator handed to the flow to wait on, and if it is still missing after that, one
            // more frame is waited.
            if (contextEnumerator.MoveNext() && contextEnumerator.Current == null)
                yield return status.SetWait(contextEnumerator);
            if (contextEnumerator.Current == null)
                yield return status.SetWaitFrame();
            // If the context is still null, the popup view is left without display data and the
            // state simply breaks.
            if (contextEnumerator.Current != null)
            {
                _context = contextEnumerator.Current;
                var popupView = _context.PopupView;
                Vip vip = null;
                // If the active target has no Vip entry, vip stays null and the view receives
                // null.
                Presentation.ActiveTarget.TryGetData<Vip>("Vip", out vip);
                popupView.SetDisplayData(vip);
            }

            yield return status.SetBreak();
        }

    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();
        EventGates eventGates = new EventGates(_eventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            relativeTarget.Reset();

            int gateId = -1;

            // Only the first raised gate is handled per pass. Close targets the parent state by
            // the relative path "..", while Confirm only logs, so it leaves no target and the
            // state keeps running.
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                switch ((SubscriptionPlanPopupEvents)gateId)
                {
                    case SubscriptionPlanPopupEvents.Close:
                        relativeTarget.SetName(ConfirmationPopupEvents.Close.ToString()).SetPath(false, Presentation.StatesGuid, "..");
                        break;
                    case SubscriptionPlanPopupEvents.Confirm:
                        Debug.Log("Nothing to confirm.");
                        break;
                }
            }

            // Gates are reset on every pass, handled or not, so the same event is not seen again
            // on the next pass.
            eventGates.ResetGates();

            if (relativeTarget.IsSet)
                yield return status.SetReturn(relativeTarget);

            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            SceneCache.Deactivate(_sceneName);

            yield return status.SetBreak();
        }
    }
}
