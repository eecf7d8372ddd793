using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    // A planeswalker chosen in a list of planeswalkers (deck building, the fights' planeswalker selection)
    public class SelectPlaneswalkerEvent : UnityEvent<Planeswalker> { }
}
