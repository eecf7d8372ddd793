/*
 * Shows the quick-battle leaderboard. Preload loads its UI scene additively. Resolve pauses
 * activity-log carousels, fetches leaderboard data through a generic service-request
 * sub-presentation and hands the result to the scene's context. Any request result other than
 * Success returns to the parent state instead of enabling the context. CheckTransition handles
 * only the back button, which closes an open rules view before leaving. Exit destroys the context,
 * unloads the scene and unpauses the carousels.
 */
using MTGPQ;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeaderboardState : PresentationStateImplementation
{
    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    GenericStateEventDispatcher _genericEventDispatcher;

    [SerializeField]
    PresentationHostComponent _genericServiceRequestPresentation;

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync("scene_UI_Leaderboard", LoadSceneMode.Additive));
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            // Every carousel found in the loaded scenes is paused while the leaderboard is open;
            // Exit unpauses them the same way.
            ActivityLogWidgetMultipleViewBase[] carousels = Object.FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
            for (int i = 0; i < carousels.Length; i++)
            {
                carousels[i].paused = true;
            }

            // The leaderboard id comes from the first joined event that IsQuickBattle accepts, so
            // the profile is expected to hold one.
            GameEvent quickBattleEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find(ev => ev.IsQuickBattle());
            IPvpService pvpService = ApplicationContextProxy.ServiceLocator.Get<IPvpService>();
            IServiceRequestFactory requestFactory = pvpService.GetLeaderboardFactory(quickBattleEvent.Id);
            // The factory and text are passed as parameters to the generic request state; its
            // outcome is read back from the run's data under ServiceRequestStatus.
            var getLeaderboardRun = RunSubPresentation.Create(_genericServiceRequestPresentation)
                .AddParameter("RequestFactory", requestFactory)
                .AddParameter("Text", Localization.GetString("Service_Leaderboard_GetLeaderboard"))
                .AddParameter("AllowCancelOnError", true)
                .Run("GenericServiceRequestState");

            yield return status.SetWait(getLeaderboardRun);

            ServiceRequestStatus requestStatus = getLeaderboardRun.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");
            if (requestStatus.State == ServiceRequestStatusState.Success)
            {
                var context = _contextRepo.WaitContext<LeaderboardContext>();
                yield return status.SetWait(context);
                // The as cast yields null if the payload is some other type, so the context may
                // receive null.
                context.Current.LeaderboardData = requestStatus.Payload as ServiceResponseLeaderboard;
                context.Current.enabled = true;
            }
            else
            {
                // Any state other than Success sends flow back to the parent without enabling the
                // context.
                RelativeTarget relativeTarget = new RelativeTarget();
                relativeTarget.SetPath(random: false,
                    startGuid: Presentation.StatesGuid,
                    path: new string[] { ".." });
                yield return status.SetReturn(relativeTarget);
            }            

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        var relativeTarget = new RelativeTarget();
        EventGates eventGates = new EventGates(_genericEventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            relativeTarget.Reset();

            int gateId = -1;
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                GenericStateEvents eventsId = (GenericStateEvents)gateId;
                switch (eventsId)
                {
                    case GenericStateEvents.OnBackClicked:
                        // The controller is looked up afresh each time back is pressed.
                        LeaderboardController leaderboardController = GameObject.FindObjectOfType<LeaderboardController>();
                        // With rules shown, back only hides them and the state stays; only a press
                        // with no rules shown leaves to the parent.
                        if (leaderboardController.IsShowingRule())
                        {
                            leaderboardController.HideRules();
                        }
                        else
                        {
                            relativeTarget.SetPath(random: false,
                                    startGuid: Presentation.StatesGuid,
                                    path: new string[] { ".." });
                        }
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }
            }

            // Cleared on every pass so one back click isn't handled twice.
            eventGates.ResetGates();
            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            LeaderboardContext context = _contextRepo.GetContext<LeaderboardContext>();
            // The root is destroyed before the scene unload; the carousels paused in Resolve
            // resume afterward.
            GameObject.DestroyImmediate(context.Root);
            SceneManager.UnloadScene("scene_UI_Leaderboard");

            ActivityLogWidgetMultipleViewBase[] carousels = Object.FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
            for (int i = 0; i < carousels.Length; i++)
            {
                carousels[i].paused = false;
            }
            yield return status.SetBreak();
        }
    }
}
