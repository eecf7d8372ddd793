/*
 * Measures how long named states last and keeps every measured duration, grouped by name, in
 * PlayerPrefs as JSON under a key built from the tracker's name. Init must run first, because it
 * builds the persisted list that StopTrack, Clear, Dump, HasData and GetTrackedDataUnique read.
 * StartTrack opens a StateTracker for each name. StopTrack closes it, appends a positive duration
 * to the matching StateTrackData and saves the whole list at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace MTGPQ.Analytics
{
	[Serializable]
	public class StateTrackDataList
	{
		/// <summary>
		/// Holds one entry per distinct name as long as entries are added only through
		/// GetOrCreateTrackData; JsonUtility serializes this public field.
		/// </summary>
		public List<StateTrackData> m_lTrackedData = new List<StateTrackData>();
		
		/// <summary>
		/// Searches linearly by exact name and, on a miss, appends a new entry with no durations,
		/// so the returned entry is always in the list.
		/// </summary>
		public StateTrackData GetOrCreateTrackData (string sName)
		{
			StateTrackData pTrackedData = null;

			for (int i = 0; i < m_lTrackedData.Count; ++i)
			{
				if (m_lTrackedData[i].m_sName == sName)
				{
					pTrackedData = m_lTrackedData[i];
					break;
				}
			}

			if (pTrackedData == null)
			{
				pTrackedData = new StateTrackData {
					m_sName = sName,
				};
				m_lTrackedData.Add (pTrackedData);
			}

			return pTrackedData;
		}

		public void Clear ()
		{
			m_lTrackedData.Clear ();
		}


    }

	public class AnalyticsStateTracker
	{
		protected string m_sName;
		protected bool m_bOnlyOncePerEvent;
		/// <summary>
		/// Created only when the once-per-event mode is on; it lives only in memory, so each new
		/// tracker starts with it empty.
		/// </summary>
		protected HashSet<string> m_pAlreadyTrackedEvent;

		private StateTrackDataList m_pTrackedDataList;
		private Dictionary<string, StateTracker> m_dTrackingData = new Dictionary<string, StateTracker>();

		public AnalyticsStateTracker (string sName, bool bOnlyOncePerEvent)
		{
			m_sName = sName;
			m_bOnlyOncePerEvent = bOnlyOncePerEvent;
			if (bOnlyOncePerEvent)
			{
				m_pAlreadyTrackedEvent = new HashSet<string> ();
			}
		}

		public void Init ()
		{
			Load (PlayerPrefs.GetString (GetSerializeKey ()));
		}

		private string GetSerializeKey ()
		{
			return "AnalyticsStateTracker." + m_sName;
		}

		private void Save ()
		{
			PlayerPrefs.SetString (GetSerializeKey (), JsonUtility.ToJson (m_pTrackedDataList));
		}

		private void Load (string sJson)
		{
			m_pTrackedDataList = new StateTrackDataList();
			// Replaces the list before overwriting it, so fields absent from the JSON keep their
			// defaults rather than values from an earlier load.
			JsonUtility.FromJsonOverwrite (sJson, m_pTrackedDataList);
		}


		public void StartTrack(string sName)
		{
			bool bNotBlocked = true;
			StateTracker pTrackState;

			// A name that is still open is not restarted, so its original start time stands.
			if (m_dTrackingData.TryGetValue (sName, out pTrackState))
			{
				bNotBlocked = false;
				Debug.Log ("trying to track same state twice: " + sName);
			}
			else if (m_bOnlyOncePerEvent)
			{
                // The name is marked as used at start, so in this mode a second StartTrack for it
                // is ignored even after it has been stopped.
                if (m_pAlreadyTrackedEvent.Add(sName))
                {
					bNotBlocked = true;
                }
                else
                {
					bNotBlocked = false;
				}
			}

			if (bNotBlocked)
			{
				pTrackState = new StateTracker
				{
					m_sEventName = sName,
				};
				m_dTrackingData [sName] = pTrackState;

				pTrackState.StartTrack();
			}
		}

		public void StopTrack(string sName)
		{
			StateTracker pTrackState;

			if (m_dTrackingData.TryGetValue (sName, out pTrackState))
			{
				pTrackState.StopTrack ();

				// A zero duration, as when start and stop fall on the same frame time, records
				// nothing, yet the open entry is still removed and the list saved.
				if (pTrackState.m_fDuration > 0) {
					StateTrackData pTrackData = m_pTrackedDataList.GetOrCreateTrackData (sName);
					pTrackData.AddDuration (pTrackState.m_fDuration);

					if (m_bOnlyOncePerEvent)
					{
						m_pAlreadyTrackedEvent.Add (sName);
                    }
                }

                m_dTrackingData.Remove(sName);

                Save();
            }
			else
			{
				Debug.Log ("trying to stop non-started state: " + sName);
			}
		}

		public	void Clear ()
		{
			m_pTrackedDataList.Clear ();
			Save ();
		}



        public void Dump()
		{
			StringBuilder sbOutput = new StringBuilder (String.Empty);
			sbOutput.Append ("Name\tLatest\tAverage\tMin\tMax\n");
			foreach (var item in m_pTrackedDataList.m_lTrackedData)
			{
				float fAverage;
				float fMax;
				float fMin;
				item.GetDurations (out fAverage, out fMax, out fMin);
				// Latest is the last appended duration of each entry; the columns are tab
				// separated to line up with the header.
				sbOutput.AppendFormat (string.Format("{0}\t{1}\t{2}\t{3}\t{4}\n", item.m_sName, item.m_lDurations [item.m_lDurations.Count-1], fAverage, fMin, fMax));
			}
			Debug.Log (sbOutput.ToString ());
		}

		public bool HasData()
		{
			return m_pTrackedDataList.m_lTrackedData.Count > 0;
        }


		public List<StateTrackData> GetTrackedDataUnique()
        {
			return m_pTrackedDataList.m_lTrackedData;
        }
	}
}
