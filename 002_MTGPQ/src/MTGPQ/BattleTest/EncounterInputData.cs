/*
 * Serializable list of recorded battle inputs kept in recording order.
 */
using System;
using System.Collections.Generic;

namespace MTGPQ.BattleTest
{
    [Serializable]
    public class EncounterInputData
    {
        public List<BattleInputData> m_lAllTurnInputs;

        /// <summary>
        /// Yields lazily in list order; Count is re-read each step, so inputs appended during
        /// enumeration are also returned.
        /// </summary>
        public IEnumerable<BattleInputData> GetInputs()
        {
            for (int i = 0; i < m_lAllTurnInputs.Count; ++i)
            {
                yield return m_lAllTurnInputs[i];
            }
        }
    }
}
