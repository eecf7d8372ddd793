using UnityEngine;
using UnityEngine.Events;

namespace PRIDEREN.Events
{
    public class CancelDeckEditEvent : UnityEvent
    {

    }
}
