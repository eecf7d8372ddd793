/*
 * UnityEvent subclass whose listeners receive a single int argument.
 */
using UnityEngine.Events;

namespace MTGPQ.Model
{
    public class DealDamageEvent : UnityEvent<int>
    {
    }
}
