using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    /// <summary>
    /// Event when user taps a deck to edit.
    /// </summary>
    public class EditSelectedDeckEvent : UnityEvent
    {

    }
}
