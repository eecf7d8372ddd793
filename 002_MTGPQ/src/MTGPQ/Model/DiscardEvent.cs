/*
 * UnityEvent subclass with no arguments, giving listeners a plain notification.
 */
using UnityEngine.Events;

namespace MTGPQ.Model
{
    public class DiscardEvent : UnityEvent
    {
    }
}
