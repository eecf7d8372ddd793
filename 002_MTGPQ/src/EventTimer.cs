/*
 * Shows a countdown to a game event's next expiration and switches to an expired marker once it
 * passes. StartTimer stores the event and its deadline, and Update redraws the text each frame
 * against network time. OnApplicationPause re-reads the deadline when the app resumes. When a
 * reload is needed, the timer asks the dispatcher for a deck reload and clears the event, which
 * stops the per-frame work.
 */
using MTGPQ.Events;
using MTGPQ.Model;
using System;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class EventTimer : MonoBehaviour
{
    [SerializeField]
    private GameObject _eventExpired;

    [SerializeField]
    private Text _endDate;

    [SerializeField]
    private StoryModeEventDispatcher _eventDispatcher;

    private DateTime _dateOfNextExpiration;

    private GameEvent _event;

    /// <summary>
    /// Set just before a reload is triggered. Nothing shown clears it, so Update requests at most
    /// one reload.
    /// </summary>
    private bool _failsafeReload;

    public void StartTimer(GameEvent @event)
    {
        _event = @event;
        if (_event.IsRoomExpired)
        {
            _endDate.gameObject.SetActive(false);
            _eventExpired.gameObject.SetActive(true);
            // A default DateTime lies far in the past, so Update sees a negative difference and
            // keeps the expired state set here.
            _dateOfNextExpiration = new DateTime();
        }
        else
        {
            _dateOfNextExpiration = _event.GetDateTimeToNextExpiration();
        }
    }

    private void Update()
    {
        if (_event == null)
        {
            return;
        }

        TimeSpan diff = _dateOfNextExpiration - NetworkTime.UtcTime();
        if (diff.TotalSeconds >= 0)
        {
            string countDown = string.Empty;

            // A day or more shows a localized day count, an hour or more shows hours:minutes, and
            // anything less shows minutes:seconds. For example, 1h05m30s gives "01:05" and 4m07s
            // gives "04:07".
            if (diff.Days > 0)
            {
                countDown = string.Format(Lorrorio.Localization.Localization.GetString("General_Days"), diff.Days.ToString());
            }
            else if (diff.Hours > 0)
            {
                countDown = string.Format("{0}:{1}", diff.Hours.ToString("00"), diff.Minutes.ToString("00"));
            }
            else
            {
                countDown = string.Format("{0}:{1}", diff.Minutes.ToString("00"), diff.Seconds.ToString("00"));
            }

            _endDate.text = string.Format(Lorrorio.Localization.Localization.GetString("Leaderboard_Expired_In"), countDown);
        }
        else
        {
            // Checking activeSelf makes the switch to the expired state run only once, on the
            // first frame past the deadline.
            if (_endDate.gameObject.activeSelf)
            {
                _endDate.gameObject.SetActive(false);
                _eventExpired.gameObject.SetActive(true);
                if (!_event.IsRewardClaimed && !_failsafeReload && _eventDispatcher != null)
                {
                    // Clearing _event makes Update return early on every later frame until
                    // StartTimer is called again.
                    _event = null;
                    _failsafeReload = true;
                    _eventDispatcher.TriggerEvent(DeckEvents.Reload);
                }
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (!pause && _event != null)
        {
            DateTime apply = _event.GetDateTimeToNextExpiration();
            // A deadline later than the stored one triggers a reload. An equal or earlier one
            // simply replaces the stored deadline.
            if (apply > _dateOfNextExpiration)
            {
                _event = null;
                _failsafeReload = true;
                _eventDispatcher.TriggerEvent(DeckEvents.Reload);
            }
            else
            {
                _dateOfNextExpiration = apply;
            }
        }
    }
}
