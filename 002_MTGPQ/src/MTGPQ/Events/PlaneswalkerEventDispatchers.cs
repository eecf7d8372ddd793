/*
 * Declares the deck-building events and a dispatcher that owns one instance of each, built by
 * field initializers and exposed through get-only properties, so the views that raise an event and
 * the controller that listens share the same object. The dispatcher derives from a generic
 * EventDispatcher keyed on DeckEvents and also implements IPlaneswalkerEventDispatcher, so it can
 * be handed out as either type. Several events reuse a type, such as ShowDeckEvent or the plain
 * UnityEvent, yet each property returns its own separate instance.
 */
using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    /// <summary>
    /// PlaneswalkerSelected and DeckSelected take no arguments, so raising either one carries no
    /// data about which item was chosen.
    /// </summary>
    public class PlaneswalkerSelected : UnityEvent { }
    public class DeckSelected : UnityEvent { }

    public class DeckUpdatedEvent : UnityEvent { }
    /// <summary>
    /// ShowDeckEvent passes a single bool, and it is the type behind both OnShowDeckEvent and
    /// OnShowAllCardsEvent.
    /// </summary>
    public class ShowDeckEvent : UnityEvent<bool> { }
    /// <summary>
    /// ChangeTabEvent passes an int, RefreshTabEvent passes nothing, and HideTabsEvent passes a
    /// bool.
    /// </summary>
    public class ChangeTabEvent : UnityEvent<int> { }
    public class RefreshTabEvent : UnityEvent { }
    public class HideTabsEvent : UnityEvent<bool> { }

    public class TransformPlaneswalkerEvent : UnityEvent { }
    /// <summary>
    /// CardEvent is raised with one CollectionCard, and OnShowDetailEvent is built from it.
    /// </summary>
    public class CardEvent : UnityEvent<CollectionCard> { }

    /// <summary>
    /// Mother class to dispatch all the events in the Deck Building scene.
    /// Helps to encapsulate and receive events from other views.
    /// </summary>
    public class DeckBuildingEventDispatcher : Lorrorio.Unity.PresentationManager.EventDispatcher<DeckEvents>, IPlaneswalkerEventDispatcher
    {

        /// <summary>
        /// The body is left empty because C# runs the readonly field initializers below before the
        /// base EventDispatcher constructor and before this body. Every event therefore already
        /// exists by the time any constructor code runs.
        /// </summary>
        public DeckBuildingEventDispatcher()
        {
        }

        /// <summary>
        /// Being readonly, each event instance is fixed for the dispatcher's lifetime. Listeners
        /// attached through a property can never be lost to a reassignment, and the properties
        /// never return null.
        /// </summary>
        private readonly PlaneswalkerSelected _onPlaneswalkerSelected = new PlaneswalkerSelected();
        public PlaneswalkerSelected OnPlaneswalkerSelected { get { return _onPlaneswalkerSelected; } }

        private readonly DeckSelected _onDeckSelected = new DeckSelected();
        public DeckSelected OnDeckSelected { get { return _onDeckSelected; } }

        private readonly UnityEvent m_pOnAddFavoriteDeck = new UnityEvent();
        public UnityEvent OnAddFavoriteDeck { get { return m_pOnAddFavoriteDeck; } }

        private readonly UnityEvent m_pOnRemoveFavoriteDeck = new UnityEvent();
        public UnityEvent OnRemoveFavoriteDeck { get { return m_pOnRemoveFavoriteDeck; } }

        /// <summary>
        /// OnAddingFavoriteDeck and OnRemovingFavoriteDeck are separate instances from
        /// OnAddFavoriteDeck and OnRemoveFavoriteDeck, so raising one pair does not reach the
        /// listeners of the other.
        /// </summary>
        private readonly UnityEvent m_pOnAddingFavoriteDeck = new UnityEvent();
        public UnityEvent OnAddingFavoriteDeck { get { return m_pOnAddingFavoriteDeck; } }

        private readonly UnityEvent m_pRemovingFavoriteDeck = new UnityEvent();
        public UnityEvent OnRemovingFavoriteDeck { get { return m_pRemovingFavoriteDeck; } }

        private readonly DeckUpdatedEvent _onDeckUpdated = new DeckUpdatedEvent();
        public DeckUpdatedEvent OnDeckUpdated { get { return _onDeckUpdated; } }

        private readonly ShowDeckEvent _onShowDeck = new ShowDeckEvent();
        public ShowDeckEvent OnShowDeckEvent { get { return _onShowDeck; } }

        private readonly SelectPlaneswalkerEvent _onSelectPlaneswalkerEvent = new SelectPlaneswalkerEvent();
        public SelectPlaneswalkerEvent OnSelectPlaneswalkerEvent { get { return _onSelectPlaneswalkerEvent; } }

        private readonly ChangeTabEvent _onChangeTabEvent = new ChangeTabEvent();
        public ChangeTabEvent OnChangeTabEvent { get { return _onChangeTabEvent; } }

        private readonly RefreshTabEvent _onRefreshTabEvent = new RefreshTabEvent();
        public RefreshTabEvent OnRefreshTabEvent { get { return _onRefreshTabEvent; } }

        private readonly HideTabsEvent _onHideTabsEvent = new HideTabsEvent();
        public HideTabsEvent OnHideTabsEvent { get { return _onHideTabsEvent; } }

        private readonly TransformPlaneswalkerEvent _onTransformPlaneswalkerEvent = new TransformPlaneswalkerEvent();
        public TransformPlaneswalkerEvent OnTransformPlaneswalkerEvent { get { return _onTransformPlaneswalkerEvent; } }

        private readonly CardEvent _onShowDetailEvent = new CardEvent();
        public CardEvent OnShowDetailEvent { get { return _onShowDetailEvent; } }

        // The deck edit's events: the deck building controller listens to them, the views raise them
        private readonly QuickEditDeckEvent _onQuickEditDeckEvent = new QuickEditDeckEvent();
        public QuickEditDeckEvent OnQuickEditDeckEvent { get { return _onQuickEditDeckEvent; } }

        private readonly QuickEditDeckCloseEvent _onQuickEditDeckCloseEvent = new QuickEditDeckCloseEvent();
        public QuickEditDeckCloseEvent OnQuickEditDeckCloseEvent { get { return _onQuickEditDeckCloseEvent; } }

        private readonly AddCardToDeckEvent _onAddCardToDeckEvent = new AddCardToDeckEvent();
        public AddCardToDeckEvent OnAddCardToDeckEvent { get { return _onAddCardToDeckEvent; } }

        private readonly RemoveCardFromDeckEvent _onRemoveCardFromDeckEvent = new RemoveCardFromDeckEvent();
        public RemoveCardFromDeckEvent OnRemoveCardFromDeckEvent { get { return _onRemoveCardFromDeckEvent; } }

        private readonly ValidateReplaceCardEvent _onValidateReplaceCardEvent = new ValidateReplaceCardEvent();
        public ValidateReplaceCardEvent OnValidateReplaceCardEvent { get { return _onValidateReplaceCardEvent; } }

        /// <summary>
        /// From here through OnEditSelectedDeckEvent, each argument-less event is its own plain
        /// UnityEvent instance, and they differ only by the property a caller uses. Subscribing
        /// through the wrong property still compiles, but that listener does not hear the intended
        /// event.
        /// </summary>
        private readonly UnityEvent _onDeckInvalidEvent = new UnityEvent();
        public UnityEvent OnDeckInvalidEvent { get { return _onDeckInvalidEvent; } }

        private readonly UnityEvent _onSaveDeckEditEvent = new UnityEvent();
        public UnityEvent OnSaveDeckEditEvent { get { return _onSaveDeckEditEvent; } }

        private readonly UnityEvent _onCancelDeckEditEvent = new UnityEvent();
        public UnityEvent OnCancelDeckEditEvent { get { return _onCancelDeckEditEvent; } }

        private readonly UnityEvent _onContinueDeckEditEvent = new UnityEvent();
        public UnityEvent OnContinueDeckEditEvent { get { return _onContinueDeckEditEvent; } }

        private readonly UnityEvent _onEditSelectedDeckEvent = new UnityEvent();
        public UnityEvent OnEditSelectedDeckEvent { get { return _onEditSelectedDeckEvent; } }

        private readonly AutoFillEvent _onAutoFillEvent = new AutoFillEvent();
        public AutoFillEvent OnAutoFillEvent { get { return _onAutoFillEvent; } }

        private readonly ClearDeckEvent _onClearDeckEvent = new ClearDeckEvent();
        public ClearDeckEvent OnClearDeckEvent { get { return _onClearDeckEvent; } }

        private readonly FilterValueChangeEvent _onFilterValueChangedEvent = new FilterValueChangeEvent();
        public FilterValueChangeEvent OnFilterValueChangedEvent { get { return _onFilterValueChangedEvent; } }

        private readonly ShowDetailsEvent _onShowDetailsEvent = new ShowDetailsEvent();
        public ShowDetailsEvent OnShowDetailsEvent { get { return _onShowDetailsEvent; } }

        private readonly HideDetailsEvent _onHideDetailsEvent = new HideDetailsEvent();
        public HideDetailsEvent OnHideDetailsEvent { get { return _onHideDetailsEvent; } }

        /// <summary>
        /// This has the same ShowDeckEvent type as OnShowDeckEvent but is a distinct instance, so
        /// raising one does not notify the listeners of the other.
        /// </summary>
        private readonly ShowDeckEvent _onShowAllCardsEvent = new ShowDeckEvent();
        public ShowDeckEvent OnShowAllCardsEvent { get { return _onShowAllCardsEvent; } }

    }

    /// <summary>
    /// CardToggleEvent passes a bool followed by a CollectionCard.
    /// </summary>
    public class CardToggleEvent : UnityEvent<bool, CollectionCard> { }
    /// <summary>
    /// DeckEditCancelEvent passes a bool, while DeckEditClosed below passes nothing.
    /// </summary>
    public class DeckEditCancelEvent : UnityEvent<bool> { }

    public class DeckEditClosed : UnityEvent { }
}
