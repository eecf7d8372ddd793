using System.Collections.Generic;

namespace Solmevio.UGUI {
	// Named input locks: a screen locks the input under its name while it works, and unlocks it after.
	public static class UGUIUtility {
		private static HashSet<string> _locks = new HashSet<string>();

		public static void InputLock (string sName) {
			_locks.Add(sName);
		}

		public static void InputUnlock (string sName) {
			_locks.Remove(sName);
		}

		public static bool IsInputLocked (string sName) {
			return _locks.Contains(sName);
		}

		public static bool IsInputLocked () {
			return _locks.Count > 0;
		}
	}
}
