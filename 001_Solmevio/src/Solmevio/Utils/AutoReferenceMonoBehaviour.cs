using UnityEngine;

namespace Solmevio.Utils {
	public class AutoReferenceMonoBehaviour : MonoBehaviour, IAutoReference {
		public void EditorOnScanStart (bool bInverse) {
		}

		public void EditorOnScan (bool bInverse) {
		}
	}
}
