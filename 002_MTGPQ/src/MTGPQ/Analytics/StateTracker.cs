/*
 * Times a single state using Unity's Time.time in seconds. The nullable start time marks whether
 * timing is in progress, so repeated starts keep the first one and a stop without a start leaves
 * the duration unchanged.
 */
using UnityEngine;

namespace MTGPQ.Analytics
{
	public class StateTracker
	{
		public string m_sEventName;
	    public float m_fDuration;

		private float? m_fStartedTime;

		private float GetDateNow()
		{
			return Time.time;
		}

		public void StartTrack()
		{
			if (m_fStartedTime == null)
			{
				m_fStartedTime = GetDateNow ();
			}
		}

		public void StopTrack()
		{
			if (m_fStartedTime != null)
			{
				var fDateNow = GetDateNow ();
				m_fDuration = fDateNow - m_fStartedTime.Value;

				m_fStartedTime = null;
			}
		}
	}
}
