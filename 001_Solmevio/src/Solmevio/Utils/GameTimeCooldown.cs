using UnityEngine;

namespace Solmevio.Utils {
	// A cooldown on the game's scaled clock.
	public class GameTimeCooldown : RenrenorCooldownBase {
		public GameTimeCooldown (float fDuration) : base(fDuration) {
		}

		protected override float Now {
			get { return Time.time; }
		}
	}
}
