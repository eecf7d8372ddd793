/*
 * Each frame, finds the GUIConsole and EventSystem if they aren't found yet, then turns the
 * EventSystem and its StandaloneInputModule off while the console is visible and back on when it
 * is hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lorrorio.Unity.Debugger;
using Solmevio.UGUI;

public class DebuggerDisableEventSystem : MonoBehaviour 
{
    GUIConsole m_pDebugger;
    EventSystem m_pEventSystem;

	void Update () 
    {
        if( null == m_pDebugger )
        {
            m_pDebugger = FindObjectOfType<GUIConsole>();
        }

        if( null == m_pEventSystem )
        {
           m_pEventSystem = FindObjectOfType<EventSystem>();    
        }
	
        // While UGUI input is locked, the enabled states are left as they were.
        if( m_pEventSystem != null && m_pDebugger != null && false == UGUIUtility.IsInputLocked() )
        {
            m_pEventSystem.enabled = ( m_pDebugger.isVisible == false );
            m_pEventSystem.GetComponent<StandaloneInputModule>().enabled = ( m_pDebugger.isVisible == false );
        }
	}
}
