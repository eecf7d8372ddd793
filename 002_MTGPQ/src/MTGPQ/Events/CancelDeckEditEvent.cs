/*
 * Parameterless UnityEvent; its listeners receive no arguments when it is invoked.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class CancelDeckEditEvent : UnityEvent
    {

    }
}
