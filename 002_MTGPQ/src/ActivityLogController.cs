using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;

// Controller of the activity log (the main menu's feed): loads the log and lists its entries as widgets; a widget's claim of an event's reward goes to the event's rewards.
public class ActivityLogController : MonoBehaviour
{
    [SerializeField]
    private ActivityLogEventDispatcher _dispatcher;

    [SerializeField]
    private Transform _widgetList;

    public List<ActivityLogWidgetViewBase> Widgets { get; } = new List<ActivityLogWidgetViewBase>();

    private void Start()
    {
        StartCoroutine(LoadActivityLog());
    }

    private IEnumerator LoadActivityLog()
    {
        IEnumerator<ServiceRequestStatus> request = ActivityLogService.GetActivityLog(Application.systemLanguage, 0);
        while (request.MoveNext() && (request.Current == null || request.Current.State == ServiceRequestStatusState.Active))
        {
            yield return null;
        }

        ActivityLog activityLog = request.Current.Payload as ActivityLog;
        foreach (Entity entry in activityLog.Entries)
        {
            foreach (ActivityLogWidgetViewBase widget in ActivityLogWidgetFactory.Instance.CreateWidgets(entry, _widgetList))
            {
                widget.LoadContent();
                Widgets.Add(widget);
            }
        }
    }

    public void OnClaimEventReward(AcitvityLogWidgetExpiredEvent widget)
    {
        ClaimEventReward(((ActivityLogDailyEventExpiredData)widget.GetData()).EventId, ActivityLogEvents.ClaimEventReward);
    }

    public void OnClaimEventV2Reward(AcitvityLogWidgetExpiredEventV2 widget)
    {
        ClaimEventReward(((ActivityLogDailyEventV2ExpiredData)widget.GetData()).EventId, ActivityLogEvents.ClaimEventV2Reward);
    }

    private void ClaimEventReward(string eventId, ActivityLogEvents evt)
    {
        _dispatcher.Parameter = new EventRewardsParameters
        {
            GameEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find(e => e.Id == eventId)
        };
        _dispatcher.TriggerEvent(evt);
    }

    // The log loaded again, its widgets made anew
    public void RefreshWidgets()
    {
        foreach (ActivityLogWidgetViewBase widget in Widgets)
        {
            Destroy(widget.gameObject);
        }
        Widgets.Clear();
        StartCoroutine(LoadActivityLog());
    }
}
