using UnityEngine;
using UnityEngine.Events;


namespace MTGPQ.Events
{
    /// <summary>
    /// Indicates that the animation upon deck edit is now complete.
    /// </summary>
    public class EditAnimationCompletedEvent : UnityEvent
    {

    }
}
