/*
 * Stores every duration recorded for one named state and summarizes them; the public fields let
 * JsonUtility serialize the entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Analytics
{
	[Serializable]
	public class StateTrackData
	{
		public string m_sName;
		public List<float> m_lDurations = new List<float>();

		public string GetName()
        {
			return m_sName;
        }

		public void AddDuration(float fDuration)
		{
			m_lDurations.Add (fDuration);
		}

		/// <summary>
		/// Seeds min, max and total with the first value, then makes one pass over the rest; for
		/// example, 2, 5 and 3 give min 2, max 5 and average 10/3. An empty list yields zeros.
		/// </summary>
		public void GetDurations(out float fAverage, out float fMax, out float fMin)
		{
			if (m_lDurations.Count > 0)
			{
				float fValue = m_lDurations [0];
				float fTotalValue = fValue;
				fMax = fValue;
				fMin = fValue;

				for(int i = 1;i < m_lDurations.Count; ++i)
				{
					fValue = m_lDurations [i];

					fTotalValue += fValue;
					if(fValue > fMax)
					{
						fMax = fValue;
					}
					if(fValue < fMin)
					{
						fMin = fValue;
					}
				}

				fAverage = fTotalValue / m_lDurations.Count;
			}
			else
			{
				fMax = 0;
				fMin = 0;
				fAverage = 0;
			}

		}
	}
}
