using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class SelectDeckEvent : UnityEvent<Deck> { }

    /// <summary>
    /// Dispatches the pre-fight screen's events: the planeswalker and the deck chosen for the fight, and its
    /// PreFightEvents (Close, Validate...) that PreFightState listens to.
    /// </summary>
    public class PreFightEventDispatcher : Lorrorio.Unity.PresentationManager.EventDispatcher<PreFightEvents>, IPlaneswalkerEventDispatcher
    {
        private readonly SelectPlaneswalkerEvent _onSelectPlaneswalkerEvent = new SelectPlaneswalkerEvent();
        public SelectPlaneswalkerEvent OnSelectPlaneswalkerEvent { get { return _onSelectPlaneswalkerEvent; } }

        private readonly SelectDeckEvent _onSelectDeckEvent = new SelectDeckEvent();
        public SelectDeckEvent OnSelectDeckEvent { get { return _onSelectDeckEvent; } }
    }
}
