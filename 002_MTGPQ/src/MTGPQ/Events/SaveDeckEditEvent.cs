using UnityEngine;
using UnityEngine.Events;


namespace MTGPQ.Events
{
    /// <summary>
    /// Used to indicate that the user is saving the new deck he edited.
    /// </summary>
    public class SaveDeckEditEvent : UnityEvent
    {

    }
}
