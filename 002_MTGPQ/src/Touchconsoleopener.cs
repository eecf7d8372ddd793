/*
 * Destroys the Debugger object once it appears, and toggles the debug console after the
 * bottom-right corner is held for more than 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class TouchConsoleOpener : MonoBehaviour 
{
	float m_fTouchTime = 0.0f;
	
	void Start()
	{
		StartCoroutine(this.WaitForDebugger());
	}
	
	IEnumerator WaitForDebugger()
	{

        Lorrorio.Unity.Debugger.Debugger pDebugger;
        // Polls once per frame, starting the frame after Start, until a Debugger exists.
        do
        {
            yield return null;

            pDebugger = GameObject.FindObjectOfType<Lorrorio.Unity.Debugger.Debugger>();
        } while (pDebugger == null);

        GameObject.Destroy(pDebugger.gameObject);

		
	}
	
	void Update()
	{
        if (Lorrorio.Unity.Debugger.GUIInput.GetCornerTouch(Lorrorio.Unity.Debugger.Corners.BottomRight))
		{
			// Unscaled time keeps the hold timer running when Time.timeScale is 0; holding on
			// toggles the console again every 2 seconds.
			m_fTouchTime += Time.unscaledDeltaTime;
			if (m_fTouchTime > 2.0f)
			{
                Opencoding.Console.DebugConsole.IsVisible = !Opencoding.Console.DebugConsole.IsVisible;
				m_fTouchTime = 0.0f;
			}
		}
		else
		{
			m_fTouchTime = 0.0f;
		}
	}
}
