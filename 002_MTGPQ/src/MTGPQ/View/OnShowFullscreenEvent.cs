using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
    /// <summary>
    /// This is unity event that sends a planeswalker reference.
    /// </summary>
    public class OnShowFullscreenEvent : UnityEvent<Planeswalker>
    {
    }
}
