using System;
using System.Collections;
using UnityEngine;

namespace Solmevio.Utils {
	// Runs an action later (after a yield instruction, the next frame by default, or a delay) or a routine, from one object kept through scenes.
	public class Scheduler : MonoBehaviour {
		static Scheduler s_pInstance;

		static Scheduler Instance {
			get {
				if (s_pInstance == null) {
					GameObject pObject = new GameObject("Scheduler");
					DontDestroyOnLoad(pObject);
					s_pInstance = pObject.AddComponent<Scheduler>();
				}
				return s_pInstance;
			}
		}

		public static void Execute (IEnumerator pRoutine) {
			Instance.StartCoroutine(pRoutine);
		}

		public static void Execute (Action pAction, object pYieldInstruction = null) {
			Execute(RunAfter(pAction, pYieldInstruction));
		}

		public static void Execute (Action pAction, float fDelay) {
			Execute(pAction, new WaitForSeconds(fDelay));
		}

		static IEnumerator RunAfter (Action pAction, object pYieldInstruction) {
			yield return pYieldInstruction;
			pAction();
		}
	}
}
