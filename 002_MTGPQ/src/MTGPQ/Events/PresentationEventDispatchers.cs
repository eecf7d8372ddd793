/*
 * Binds the generic EventDispatcher to the event type of each presentation. Most of these
 * subclasses add nothing beyond giving each binding its own named class, while the booster-opening
 * dispatcher also owns two argument-less events.
 */
using Lorrorio.Unity.PresentationManager;
using MTGPQ.View;

namespace MTGPQ.Events
{
    public class ActivityLogEventDispatcher : EventDispatcher<ActivityLogEvents>
    {

    }

    public class ApplicationEventDispatcher : EventDispatcher<ApplicationEvents>
    {

    }

    public class BoosterOpeningEventDispatcher : EventDispatcher<BoosterOpeningState.BoosterOpeningEvents>
    {
        /// <summary>
        /// Both events are created in the constructor, and the private setters keep other code from
        /// replacing them, so attached listeners stay in place.
        /// </summary>
        public BoosterOpeningEventDispatcher()
        {
            OnClose = new CloseEvent();
            OnGoToPlaneswalker = new GoToPlaneswalkerEvent();
        }

        public CloseEvent OnClose { get; private set; }
        public GoToPlaneswalkerEvent OnGoToPlaneswalker { get; private set; }

        public class CloseEvent : UnityEngine.Events.UnityEvent { }
        public class GoToPlaneswalkerEvent : UnityEngine.Events.UnityEvent { }
    }

    public class CardFullscreenStateEventDispatcher : EventDispatcher<CardFullscreenStateEvents> 
    {
        
    }

    public class ColorMasteryInfoPopupEventDispatcher : EventDispatcher<ColorMasteryInfoPopupEvent>
    {

    }

    public class ConfirmationPopupEventDispatcher : EventDispatcher<ConfirmationPopupEvents>
    {

    }

    public class ConnectionErrorEventDispatcher : EventDispatcher<ConnectionErrorEvents>
    {

    }
}
