/*
 * On each GUI pass, draws one centred box for each random scope of the current GameController,
 * showing its debugger text. It draws nothing while no controller exists and skips any scope that
 * is null.
 */
using Solmevio.Utils;
using UnityEngine;
using UnityEngine.UI;
using Event = UnityEngine.Event;

namespace MTGPQ.Controller
{
	public class DebugRandom : MonoBehaviour
	{
		private void OnGUI()
		{
			if(GameController.Instance != null)
			{
				DrawRandom("Battle", GameController.Instance.GetRandomScopeBattle());
				DrawRandom("AI", GameController.Instance.GetRandomScopeAI());
			}
		}

		private void DrawRandom(string sName, RenrenorRandomScope pRandomScope)
		{
			if(pRandomScope != null)
			{
				// The row spans the full screen width, and flexible space on both sides centres
				// the box.
				using (new GUILayout.HorizontalScope(GUILayout.Width(Screen.width)))
				{
					GUILayout.FlexibleSpace();
					GUILayout.Box(string.Format("{0}: {1}", sName, pRandomScope.DebuggerDisplay));
					GUILayout.FlexibleSpace();
				}
			}
		}
	}
}
