using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class PlaneswalkerSelected : UnityEvent { }
    public class DeckSelected : UnityEvent { }

    public class DeckUpdatedEvent : UnityEvent { }
    public class ShowDeckEvent : UnityEvent<bool> { }
    public class ChangeTabEvent : UnityEvent<int> { }
    public class RefreshTabEvent : UnityEvent { }
    public class HideTabsEvent : UnityEvent<bool> { }

    public class TransformPlaneswalkerEvent : UnityEvent { }
    public class CardEvent : UnityEvent<CollectionCard> { }

    /// <summary>
    /// Mother class to dispatch all the events in the Deck Building scene.
    /// Helps to encapsulate and receive events from other views.
    /// </summary>
    public class DeckBuildingEventDispatcher : Lorrorio.Unity.PresentationManager.EventDispatcher<DeckEvents>, IPlaneswalkerEventDispatcher
    {

        public DeckBuildingEventDispatcher()
        {
        }

        private readonly PlaneswalkerSelected _onPlaneswalkerSelected = new PlaneswalkerSelected();
        public PlaneswalkerSelected OnPlaneswalkerSelected { get { return _onPlaneswalkerSelected; } }

        private readonly DeckSelected _onDeckSelected = new DeckSelected();
        public DeckSelected OnDeckSelected { get { return _onDeckSelected; } }

        private readonly UnityEvent m_pOnAddFavoriteDeck = new UnityEvent();
        public UnityEvent OnAddFavoriteDeck { get { return m_pOnAddFavoriteDeck; } }

        private readonly UnityEvent m_pOnRemoveFavoriteDeck = new UnityEvent();
        public UnityEvent OnRemoveFavoriteDeck { get { return m_pOnRemoveFavoriteDeck; } }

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

    }

    public class CardToggleEvent : UnityEvent<bool, CollectionCard> { }
    public class DeckEditCancelEvent : UnityEvent<bool> { }

    public class DeckEditClosed : UnityEvent { }
}
