/*
 * On Start, creates a copy of the debug panel prefab as a child when the build allows it or the
 * app runs in the Windows or macOS editor, and destroys that copy on teardown.
 */
using UnityEngine;
using Lorrorio.Unity.BuildTools;

namespace MTGPQ.Controller
{
	public class DebugPanelProxy : MonoBehaviour
	{

		[SerializeField] protected DebugPanelController 	m_pDebugPanel;

		protected DebugPanelController 					m_pDebugPanelInstance;

		protected void Start()
		{
			if(BuildInfo.AppAuthorizeDebugPanel || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
			{
				m_pDebugPanelInstance = Instantiate(m_pDebugPanel);
				// Passing false keeps the prefab's local position, rotation and scale relative to
				// this parent.
				m_pDebugPanelInstance.transform.SetParent(transform, false);
			}
		}

		protected void OnDestroy()
		{
			if(m_pDebugPanelInstance != null)
			{
				Destroy(m_pDebugPanelInstance);
				m_pDebugPanelInstance = null;
			}
		}
	}
}
