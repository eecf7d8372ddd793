/*
 * Counts down to the quick battle event's next expiration and switches to an expired panel when
 * time runs out. StartTimer must run first: it stores the event, chooses which panel shows and
 * caches the target time. Update then measures against network time each frame, and resuming the
 * app re-reads the expiration.
 */
using System;
using Lorrorio.Localization;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class QuickBattleEventTimer : MonoBehaviour
{
  /// <summary>
  /// Left at the default value for an expired room, which makes the remaining time negative at
  /// once.
  /// </summary>
  private DateTime _dateOfNextExpiration;

  [SerializeField]
  private GameObject _eventExpired;

  [SerializeField]
  private Text _endDate;

  private GameEvent _quickBattleEvent;

  [SerializeField]
  private StoryModeEventDispatcher _eventDispatcher;

  /// <summary>
  /// Once set, it blocks any further reload request from Update.
  /// </summary>
  private bool _failsafeReload;

  public void StartTimer(GameEvent quickBattle)
  {
    _quickBattleEvent = quickBattle;
    if (_quickBattleEvent.IsRoomExpired)
    {
      _endDate.gameObject.SetActive(false);
      _eventExpired.gameObject.SetActive(true);
      _dateOfNextExpiration = default(DateTime);
    }
    else
    {
      _endDate.gameObject.SetActive(true);
      _eventExpired.gameObject.SetActive(false);
      _dateOfNextExpiration = _quickBattleEvent.GetDateTimeToNextExpiration();
    }
  }

  private void Update()
  {
    if (_quickBattleEvent != null)
    {
      TimeSpan timeSpan = _dateOfNextExpiration - NetworkTime.UtcTime();

      if (timeSpan.TotalSeconds >= 0)
      {
        string time = string.Empty;
        // Days take priority. For example, 1:05:30 left shows "01:05" as hours and minutes, while
        // 0:04:09 left shows "04:09" as minutes and seconds.
        if (timeSpan.Days > 0)
        {
          time = string.Format(Localization.GetString("General_Days"), timeSpan.Days.ToString());
        }
        else if (timeSpan.Hours > 0)
        {
          time = string.Format("{0}:{1}", timeSpan.Hours.ToString("00"), timeSpan.Minutes.ToString("00"));
        }
        else
        {
          time = string.Format("{0}:{1}", timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"));
        }

        _endDate.text = string.Format(Localization.GetString("Leaderboard_Expired_In"), time);
      }
      else if (_endDate.gameObject.activeSelf)
      {
        // The activeSelf check makes this swap happen only on the first negative frame.
        _endDate.gameObject.SetActive(false);
        _eventExpired.gameObject.SetActive(true);

        if (!_quickBattleEvent.IsRewardClaimed && !_failsafeReload && _eventDispatcher != null)
        {
          // Clearing the event halts Update and resume handling until StartTimer is called again.
          _quickBattleEvent = null;
          _failsafeReload = true;
          _eventDispatcher.TriggerEvent(DeckEvents.Reload);
        }
      }
    }
  }

  private void OnApplicationPause(bool pause)
  {
    if (!pause && (_quickBattleEvent != null))
    {
      DateTime dateOfNextExpiration = _quickBattleEvent.GetDateTimeToNextExpiration();

      // A later expiration means the event rolled over while the app was paused, so it reloads
      // instead of counting down to the new time.
      if (dateOfNextExpiration > _dateOfNextExpiration)
      {
        _quickBattleEvent = null;
        _failsafeReload = true;
        _eventDispatcher.TriggerEvent(DeckEvents.Reload);
      }
      else
      {
        _dateOfNextExpiration = dateOfNextExpiration;
      }
    }
  }
}
