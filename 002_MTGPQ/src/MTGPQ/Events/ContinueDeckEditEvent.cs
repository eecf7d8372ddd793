using UnityEngine;
using UnityEngine.Events;


namespace MTGPQ.Events
{
    /// <summary>
    /// Used to indicate that the user has decided to continue deck editing.
    /// </summary>
    public class ContinueDeckEditEvent : UnityEvent
    {

    }
}
