namespace Solmevio.Utils {
	// A cooldown of a duration, started when made: in cooldown until its clock has run the duration.
	public abstract class RenrenorCooldownBase {
		private readonly float m_fDuration;
		private float m_fEndTime;

		protected RenrenorCooldownBase (float fDuration) {
			m_fDuration = fDuration;
			m_fEndTime = Now + fDuration;
		}

		protected abstract float Now { get; }

		public bool IsInCooldown () {
			return Now < m_fEndTime;
		}

		// Starts the duration again from now.
		public void Reset () {
			m_fEndTime = Now + m_fDuration;
		}
	}
}
