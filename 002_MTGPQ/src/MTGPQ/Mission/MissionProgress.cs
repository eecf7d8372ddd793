/*
 * Keeps per-turn progress for one objective, keyed by turn number. AddProgress stores the best
 * value seen for each turn, GetTotalProgress sums those values across all turns, and MaxProgress
 * tracks the largest single-turn value recorded.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Mission
{
    public class MissionProgress
    {
        #region Members

        private Dictionary<int, int>    m_dProgress = new Dictionary<int, int>();

        #endregion

        #region Properties

        public int MaxProgress { get; private set; }

        #endregion

        /// <summary>
        /// Repeated calls for the same turn keep the higher value instead of adding to it. For
        /// example, AddProgress(3,2) followed by AddProgress(3,1) leaves turn 3 at 2. Then
        /// AddProgress(4,5) makes the total 7 and MaxProgress 5.
        /// </summary>
        public void AddProgress(int iTurn, int iProgress)
        {
            if (m_dProgress == null)
                m_dProgress = new Dictionary<int, int>();
            if (!m_dProgress.ContainsKey(iTurn))
                m_dProgress.Add(iTurn, iProgress);
            else if (iProgress > m_dProgress[iTurn])
                m_dProgress[iTurn] = iProgress;

            MaxProgress = Mathf.Max(MaxProgress, m_dProgress[iTurn]);
        }

        /// <summary>
        /// Only the per-turn values are cleared. MaxProgress keeps its last value.
        /// </summary>
        public void ClearProgress()
        {
            m_dProgress?.Clear();
        }

        public int GetTotalProgress()
        {
            int iProgressTotal = 0;
            if (m_dProgress != null)
            {
                foreach (int iValue in m_dProgress.Values)
                {
                    iProgressTotal += iValue;
                }
            }

            return iProgressTotal;
        }
    }
}
