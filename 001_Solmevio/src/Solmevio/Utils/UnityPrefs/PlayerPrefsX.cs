using UnityEngine;

namespace Solmevio.Utils.UnityPrefs {
	// PlayerPrefs for the types Unity's lack: a bool is kept as the int 1 or 0.
	public static class PlayerPrefsX {
		public static bool GetBool(string sKey) {
			return PlayerPrefs.GetInt(sKey, 0) == 1;
		}

		public static void SetBool(string sKey, bool bValue) {
			PlayerPrefs.SetInt(sKey, bValue ? 1 : 0);
		}
	}
}
