using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Controller;
namespace MTGPQ.LoopPrevention
{
	public class LoopPreventionSystem
	{
		public class LoopPreventionDebugger
		{
			private LoopPreventionSystem m_pSystem;

			public LoopPreventionDebugger(LoopPreventionSystem pSystem)
			{
				m_pSystem = pSystem;
			}

			public int GetNumExtraSwaps()
			{
				PlayerController pCurrent = (m_pSystem != null) ? GameController.Instance.GetCurrentPlayerController() : null;
				return (pCurrent != null) ? Mathf.Max(0, pCurrent.Player.SwapsRemaining - 1) : 0;
			}
		}

		private const float kDefaultTurnTime = 90.0f;

		private LoopPreventionCountdown m_pCountdown;
		private HashSet<string> m_hStopReasons = new HashSet<string>();
		private bool m_bWaitingPopup;
		private bool? m_bInterruptChoice;
		private bool m_bInterrupted;

		public LoopPreventionSystem(float fStartTurnTime = kDefaultTurnTime)
		{
			m_pCountdown = new LoopPreventionCountdown(fStartTurnTime);
		}

		public void StartCountdown(string sReason, bool bReset)
		{
			m_hStopReasons.Remove(sReason);
			if (bReset)
			{
				m_pCountdown.ResetCountdown();
				m_bWaitingPopup = false;
				m_bInterruptChoice = null;
				m_bInterrupted = false;
			}
			if (m_hStopReasons.Count == 0 && !m_pCountdown.IsRunning())
				m_pCountdown.Start();
		}

		public void StopCountdown(string sReason)
		{
			m_hStopReasons.Add(sReason);
			if (m_pCountdown.IsRunning())
				m_pCountdown.Stop();
		}

		public bool IsCountdownRunning()
		{
			return m_pCountdown.IsRunning();
		}

		public bool IsCountdownOver()
		{
			return m_pCountdown.GetRemainingTurnTime() <= 0.0f;
		}

		public bool IsWaitingPopup()
		{
			return m_bWaitingPopup;
		}

		public void SetInterruptChoice(bool bInterrupt)
		{
			m_bInterruptChoice = bInterrupt;
			m_bWaitingPopup = false;
		}

		public float GetRemainingTurnTime()
		{
			return m_pCountdown.GetRemainingTurnTime();
		}

		public float GetTotalTurnTime()
		{
			return m_pCountdown.GetTotalTurnTime();
		}

		public IEnumerator CheckInterrupt()
		{
			if (m_bInterrupted)
			{
				yield return true;
				yield break;
			}
			if (!IsCountdownOver())
			{
				yield return false;
				yield break;
			}

			m_bInterruptChoice = null;
			m_bWaitingPopup = true;
			while (m_bInterruptChoice == null)
				yield return null;

			m_bInterrupted = m_bInterruptChoice.Value;
			if (!m_bInterrupted)
			{
				m_hStopReasons.Clear();
				m_pCountdown.ResetCountdown();
				m_pCountdown.Start();
			}
			yield return m_bInterrupted;
		}
	}
}
