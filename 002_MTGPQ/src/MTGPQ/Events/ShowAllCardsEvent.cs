/*
 * UnityEvent passing a single bool argument to every listener when invoked.
 */
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class ShowAllCardsEvent : UnityEvent<bool>
    {
    }
}
