/*
 * A Unity component that owns an AnalyticsStateTracker and drives it from game trigger events.
 * Loading start and loading finish open and close a state named by the event's first parameter,
 * and opening the activity log may upload the collected durations. A new tracker is built and
 * reloaded from PlayerPrefs on every enable, and all of this component's event handlers are
 * removed on disable.
 */
using Solmevio.Trigger;
using Solmevio.Utils;
using UnityEngine;

namespace MTGPQ.Analytics
{
	public class AnalyticsStateTrackerProxy : MonoBehaviour
	{
		[SerializeField]
		protected string m_sName;
		[SerializeField]
		protected bool m_bOnlyOncePerEvent;

        protected AnalyticsStateTracker m_pTracker;

        protected float m_fCooldown;

        
        /// <summary>
        /// Renames the game object after this component's type when the component is reset in the
        /// editor.
        /// </summary>
        protected void Reset()
        {
			name = GetType().Name;
        }

        protected void OnEnable()
		{
			m_pTracker = new AnalyticsStateTracker (m_sName, m_bOnlyOncePerEvent);
			m_pTracker.Init ();

			RenrenorTriggerManager.AddEvent(MTGPQ.Context.GAME_TRIGGER_EVENTS.OnLoadingStart, OnLoadingStart);
			RenrenorTriggerManager.AddEvent(MTGPQ.Context.GAME_TRIGGER_EVENTS.OnLoadingFinish, OnLoadingFinish);
			RenrenorTriggerManager.AddEvent(MTGPQ.Context.GAME_TRIGGER_EVENTS.OnActivityLogOpen, OnActivityLogOpen);
		}

		protected void OnDisable()
		{
            RenrenorTriggerManager.RemoveEvent(this);
        }

		protected void OnLoadingStart(RenrenorTriggerEvent pEvent)
		{
			string sTracker = pEvent.GetParam<string> (0);
			if (IsValidEvent (sTracker))
			{
				m_pTracker.StartTrack (sTracker);
			}
		}

		protected void OnLoadingFinish(RenrenorTriggerEvent pEvent)
		{
			string sTracker = pEvent.GetParam<string> (0);
			if (IsValidEvent (sTracker))
			{
				m_pTracker.StopTrack (sTracker);
			}
		}

		protected void OnActivityLogOpen(RenrenorTriggerEvent pEvent)
		{
			PrepareAnalytics ();
		}

		protected bool IsValidEvent(string sName)
		{
			bool bValid = true;
            return bValid;
		}

		protected void PrepareAnalytics()
		{
			if (m_pTracker.HasData ()) {
				m_pTracker.Dump ();

				bool bSendData = false;
				var utcDateNow = System.DateTime.UtcNow;
				var iDateNow = RenrenorGeneralUtility.ToUnixDate (utcDateNow);
				// Unix time of the last upload; with none stored, the default 0 makes the elapsed
				// time the whole current date.
				var iLatestSendUnixDate = PlayerPrefs.GetInt ("MTGPQ.AnalyticsStateTrackerProxy.LatestSend", 0);
				var sCooldown = MTGPQ.Utilities.GameUtility.GetConfigurationValueString ("analytics_state_duration_cooldown", null);
				var iCooldown = RenrenorGeneralUtility.StringTimeToSeconds (sCooldown);

				var iTimeElapsed = iDateNow - iLatestSendUnixDate;
				// For example, a last send at 1000 and now at 1600 give 600 elapsed, so a cooldown
				// of 3600 skips sending and the data stays for a later attempt.
				if (iTimeElapsed > iCooldown)
				{
					bSendData = true;
				}

				if (bSendData)
				{
					Lorrorio.Core.SingletonBehaviour<MTGPQ.Service.MixpanelManager>.Instance.TrackStateDuration (m_pTracker.GetTrackedDataUnique ());

					// The stored durations are cleared and the send time recorded only after the
					// upload call, so data is kept whenever the cooldown blocks sending.
					m_pTracker.Clear ();

					PlayerPrefs.SetInt ("MTGPQ.AnalyticsStateTrackerProxy.LatestSend", iDateNow);
				}
            }		
		}

		public void Dump()
		{
			m_pTracker.Dump ();	
		}

		public void Clear()
		{
			m_pTracker.Clear ();
		}
	}
}
