/*
 * Tracks a turn time budget made of a fixed start time plus bonus time that can be added or
 * removed, and compares it with a stopwatch's elapsed time. Callers build it, call Start, and read
 * GetRemainingTurnTime; ResetCountdown resets the stopwatch and drops the bonus but keeps the
 * start time.
 */
using UnityEngine;
using Solmevio.Utils;

namespace MTGPQ.LoopPrevention
{
    public class LoopPreventionCountdown
    {
        private RenrenorStopwatch m_pRenrenorStopWatch;
        private readonly float m_fStartTurnTime;
        private float m_fBonusTurnTime;

        public LoopPreventionCountdown(float fStartTurnTime, bool bUseUnscaledTime = false)
        {
            // The stopwatch gets the negation of bUseUnscaledTime, so the default false passes
            // true.
            m_pRenrenorStopWatch = new RenrenorStopwatch(!bUseUnscaledTime);
            m_fStartTurnTime = fStartTurnTime;
            m_fBonusTurnTime = 0.0f;
        }

        public void ResetCountdown()
        {
            m_pRenrenorStopWatch.Reset();
            m_fBonusTurnTime = 0.0f;
        }

        public void AddTurnTime(float fBonusTurnTime)
        {
            m_fBonusTurnTime += fBonusTurnTime;
        }

        public void RemoveTurnTime(float fBonusTurnTime)
        {
            // Bonus is clamped at zero, so removal never cuts into the start time; for example,
            // bonus 2 minus 5 gives 0.
            m_fBonusTurnTime = Mathf.Max(0.0f, m_fBonusTurnTime - fBonusTurnTime);
        }

        public void Start()
        {
            m_pRenrenorStopWatch.Start();
        }

        public void Stop()
        {
            m_pRenrenorStopWatch.Stop();
        }

        public bool IsRunning()
        {
            return m_pRenrenorStopWatch.IsRunning();
        }

        public float GetTotalTurnTime()
        {
            return m_fBonusTurnTime + m_fStartTurnTime;
        }

        public float GetRemainingTurnTime()
        {
            float fTotalTurnTime = GetTotalTurnTime();
            // Elapsed time is capped at the total, so the result never goes negative; for example,
            // total 10 with 12 elapsed gives 0.
            float fTimePast = Mathf.Min(m_pRenrenorStopWatch.GetTimePast(), fTotalTurnTime);
            return fTotalTurnTime - fTimePast;
        }
    }
}
