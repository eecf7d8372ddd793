using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class SelectPlaneswalkerEvent : UnityEvent<Planeswalker> { }
}
