using UnityEngine;
using UnityEngine.SceneManagement;

namespace Solmevio.Utils {
	// Waits while the scene of the name is loaded.
	public class WaitForSceneUnload : CustomYieldInstruction {
		readonly string m_sSceneName;

		public WaitForSceneUnload (string sSceneName) {
			m_sSceneName = sSceneName;
		}

		public override bool keepWaiting {
			get {
				Scene pScene = SceneManager.GetSceneByName(m_sSceneName);
				return pScene.IsValid() && pScene.isLoaded;
			}
		}
	}
}
