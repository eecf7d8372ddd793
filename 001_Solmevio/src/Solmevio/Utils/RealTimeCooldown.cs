using UnityEngine;

namespace Solmevio.Utils {
	// A cooldown on the real clock, which a paused or scaled game time does not slow.
	public class RealTimeCooldown : RenrenorCooldownBase {
		public RealTimeCooldown (float fDuration) : base(fDuration) {
		}

		protected override float Now {
			get { return Time.realtimeSinceStartup; }
		}
	}
}
