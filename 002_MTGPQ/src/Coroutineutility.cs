/*
 * Coroutines that pause until the left mouse button is released; one overload first waits a fixed
 * time and then gives up after a time limit.
 */
using UnityEngine;
using System.Collections;

public class CoroutineUtility : MonoBehaviour 
{
    public static IEnumerator WaitForUserInput( float minDurationType, float maxDurationType )
    {
        // Timing starts at the minimum. With min 1 and max 3, clicks are ignored for 1 second and
        // then polled for about 2 more seconds of frame time.
        float fCurTime = minDurationType;
        yield return new WaitForSeconds(minDurationType);
        while ( fCurTime < maxDurationType )
        {
            if (Input.GetMouseButtonUp(0))
            {
                break;
            }
            fCurTime += Time.deltaTime;
            yield return null;
        }
        yield return null;
    }

    public static IEnumerator WaitForUserInput()
    {
        while ( true )
        {
            if ( Input.GetMouseButtonUp(0) )
            {
                break;
            }
            yield return null;
        }
    }
}
