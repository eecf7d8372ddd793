using UnityEngine;
using UnityEngine.Events;


namespace PRIDEREN.Events
{
    public class DeckInvalidEvent : UnityEvent
    {

    }
}
