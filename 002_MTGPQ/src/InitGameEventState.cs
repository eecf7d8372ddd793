/*
 * Loads all game events and the player's events, then auto-joins each event that qualifies.
 * Resolve runs its requests one after another through the same request presentation and waits for
 * each to finish before starting the next: first the full list, then the player's events, then
 * zero or more join requests. The join filter reads UserProfile.JoinedEvents only after the
 * player-events request has been awaited. ConvertServerEvent maps a server record into the
 * client-side UserGameEventInfo. CheckTransition always returns to the parent.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using Lorrorio.Localization;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Lorrorio.Unity.BuildTools;
using System.Linq;
using UnityEngine;

public class InitGameEventState : PresentationStateImplementation
{
    /// <summary>
    /// Host for the shared backend request presentation, assigned in the inspector; all three
    /// request kinds run through it.
    /// </summary>
    [SerializeField]
    private PresentationHostComponent _genericServiceRequestPresentation;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            IServiceRequestFactory requestGetAllEventsFactory = ServiceRequestFactory.CreateFactory(PvpService.GetGameEvents);
            IEnumerator<Target> runGetAllEvent = RunSubPresentation
                        .Create(_genericServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestGetAllEventsFactory)
                        .AddParameter("Text", Localization.GetString("GameEvent_GetAllEvents"))
                        .AddParameter("DescKey", "GameEvent_GetAllEvents")
                        .AddParameter("DestroyLoadingOnError", true)
                        .Run("GenericBackendServiceRequestState");
            yield return status.SetWait(runGetAllEvent);

            // After the wait, Current holds the target the sub-presentation finished with. The
            // request status is read from it under the "ServiceRequestStatus" key. The cast uses
            // 'as', so it yields null when the payload is not a List<GameEvent>.
            ServiceRequestStatus serviceAllEventRequestStatus = runGetAllEvent.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");
            List<GameEvent> allGameEvents = serviceAllEventRequestStatus.Payload as List<GameEvent>;

            IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(EventService.GetPlayerGameEvents);

            IEnumerator<Target> runV2 = RunSubPresentation
                        .Create(_genericServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestFactory)
                        .AddParameter("Text", Localization.GetString("GameEvent_GetPlayerEvents"))
                        .AddParameter("DestroyLoadingOnError", true)
                        .Run("GenericBackendServiceRequestState");
            yield return status.SetWait(runV2);

            // An event is joined only if all four checks pass: AutoJoin is set, IsOnGoing is true,
            // no JoinedEvents entry has its Id, and IsQuickBattle is false. Example: event A
            // (auto-join, ongoing, not joined) and event B (auto-join, ongoing, already joined)
            // lead to a single join request, for A.
            foreach (GameEvent gameEvent in allGameEvents)
            {
                if (gameEvent.AutoJoin && gameEvent.IsOnGoing() && !ApplicationContextProxy.UserProfile.JoinedEvents.Any(ev => ev.Id == gameEvent.Id) && !gameEvent.IsQuickBattle())
                {
                    // In C# 5 and later each foreach iteration gets its own gameEvent variable, so
                    // each factory joins the Id of its own event.
                    IServiceRequestFactory requestAutoJoinFactory = ServiceRequestFactory.CreateFactory(()=>
                    {
                            return EventService.JoinEvent(gameEvent.Id);
                    });

                    IEnumerator<Target> runAutoJoin = RunSubPresentation
                        .Create(_genericServiceRequestPresentation)
                        .AddParameter("RequestFactory", requestAutoJoinFactory)
                        .AddParameter("Text", Localization.GetString("GameEvent_AutoJoin_Event"))
                        .Run("GenericBackendServiceRequestState");
                    // Each join finishes before the next event is checked, so the requests never
                    // overlap.
                    yield return status.SetWait(runAutoJoin);
                }
            }

            yield return status.SetBreak();
        }
    }

    /// <summary>
    /// Counters and room fields are copied straight across, and Tier always starts at 0. Each
    /// completed objective id becomes one ObjectiveInfo with Unlocked set; for example, ids "a" and
    /// "b" give two unlocked entries. A null CompletedObjectivesId leaves an empty list rather than
    /// null.
    /// </summary>
    private UserGameEventInfo ConvertServerEvent(ServerUserEvent userEvent)
    {
        UserGameEventInfo info = new UserGameEventInfo();

        info.Loss = userEvent.Loss;
        info.Wins = userEvent.Wins;
        info.WinStreak = userEvent.WinStreak;
        info.Score = userEvent.Score;

        info.Objectives = new List<ObjectiveInfo>();
        info.Tier = 0;
        if (userEvent.CompletedObjectivesId != null)
        {
            foreach (string obj in userEvent.CompletedObjectivesId)
            {
                ObjectiveInfo objInfo = new ObjectiveInfo();
                objInfo.Id = obj;
                objInfo.Unlocked = true;
                info.Objectives.Add(objInfo);
            }
        }

        info.Rank = userEvent.Rank;
        info.IsRoomExpired = userEvent.IsRoomExpired;
        info.IsRewardClaimed = userEvent.IsRewardClaimed;
        info.EventRewardIndex = userEvent.EventRewardIndex;
        info.NumberOfPlayerInRoom = userEvent.NumberOfPlayerInRoom;

        return info;
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            // The state always exits to its parent, whatever the join results were.
            RelativeTarget target = new RelativeTarget();
            target.SetPath(false, Presentation.StatesGuid,
                ".."
                );

            yield return status.SetReturn(target);
            yield return status.SetBreak();
        }
    }
}
