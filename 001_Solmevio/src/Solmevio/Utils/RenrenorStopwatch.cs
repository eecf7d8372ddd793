using UnityEngine;

namespace Solmevio.Utils {
	// Measures time past while running, on the game's scaled clock or the unscaled one.
	public class RenrenorStopwatch {
		private readonly bool m_bScaledTime;
		private bool m_bRunning;
		private float m_fStartTime;
		private float m_fElapsed;

		public RenrenorStopwatch (bool bScaledTime) {
			m_bScaledTime = bScaledTime;
		}

		private float Now {
			get { return m_bScaledTime ? Time.time : Time.unscaledTime; }
		}

		public void Start () {
			if (!m_bRunning) {
				m_bRunning = true;
				m_fStartTime = Now;
			}
		}

		public void Stop () {
			if (m_bRunning) {
				m_fElapsed += Now - m_fStartTime;
				m_bRunning = false;
			}
		}

		public void Reset () {
			m_fElapsed = 0f;
			m_fStartTime = Now;
		}

		public bool IsRunning () {
			return m_bRunning;
		}

		public float GetTimePast () {
			return m_bRunning ? m_fElapsed + Now - m_fStartTime : m_fElapsed;
		}
	}
}
