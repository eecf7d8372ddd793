/*
 * Shows one card of a collection or deck list fullscreen and keeps its Add/Remove button in step
 * with deck edits. Show copies the list, index, planeswalker and deck flag into fields, activates
 * the root and refreshes the title. It then picks a selection list (the inventory view's current
 * one in collection mode, the serialized deck list otherwise) and starts the fullscreen and enable
 * coroutines on the shared CoroutineHelper. Hide makes the same choice of list before dismissing.
 * The DeckManager listeners run from Start until OnDestroy, and IsCollection should be set before
 * Show because it decides which list is used.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.UI;
using MTGPQ.Controller;
using MTGPQ.Model;
using System.Linq;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class UGUIFullscreenCollectionView : UGUIFullscreenInventoryView
{
    [SerializeField] private UISelectionList _deckSelectionList;
    [SerializeField] private RectTransform _inventoryNode;
    [SerializeField] private RectTransform _planeswalkerDeckNode;

    private Planeswalker _currentPlaneswalker;
    private bool _isDeckShown = false;
    /// <summary>
    /// Stays false until IsCollection is set, so Show and Hide use the deck selection list by
    /// default.
    /// </summary>
    private bool _isCollection = false;

    public bool IsCollection
    {
        set
        {
            _isCollection = value;
            var currentTransform = transform as RectTransform;
            var targetTransform = _isCollection ? _inventoryNode : _planeswalkerDeckNode;
            // Only the anchors are copied, so the view stretches to the chosen node's area while
            // its offsets stay as they were.
            currentTransform.anchorMin = new Vector2(targetTransform.anchorMin.x, targetTransform.anchorMin.y);
            currentTransform.anchorMax = new Vector2(targetTransform.anchorMax.x, targetTransform.anchorMax.y);
        }
    }

    void Start()
    {
        DeckManager.Instance.OnCardAddedToDeck.AddListener(OnCardAdded);
        DeckManager.Instance.OnCardRemovedFromDeck.AddListener(OnCardRemoved);
    }

    void OnDestroy()
    {
        DeckManager.Instance.OnCardAddedToDeck.RemoveListener(OnCardAdded);
        DeckManager.Instance.OnCardRemovedFromDeck.RemoveListener(OnCardRemoved);
    }

    public void Show(List<CollectionCard> collectionCards, int cardIndex, Planeswalker planeswalker, bool isDeckShown)
    {
        Debug.LogFormat("{0} -> {1}", cardIndex, collectionCards.Count);
        // A second Show while fullscreen is already active is ignored and keeps the earlier list
        // and index.
        if (FullscreenActive)
            return;
        CurrentCardIndex = cardIndex;
        CollectionCards = collectionCards;
        _currentPlaneswalker = planeswalker;
        _isDeckShown = isDeckShown;
        _root.gameObject.SetActive(true);
        base.Show();

        UpdateCardInfo();

        if (_inventoryView != null)
        {
            // Reread on every call so the list in use is the inventory view's current one at this
            // moment.
            _defaultSelectionList = _inventoryView.CurrentInventoryListView.SelectionList;
        }

        var defaultSelectionList = _isCollection ? _defaultSelectionList : _deckSelectionList;

        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(AnimateFullscreen(defaultSelectionList));
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(Enable());
    }

    void OnCardAdded(CollectionCard card)
    {
        // Matches by entity id, so the button flips whenever that card's entity is added;
        // CleanButtons runs first so only one button is on screen.
        if (FullscreenDisplayed && card.Entity.Id == CollectionCards[CurrentCardIndex].Entity.Id)
        {
            CleanButtons();

            CreateButton(Localization.GetString("General_Remove").ToUpper(),
                      true,
                      Remove);
        }

    }

    void OnCardRemoved(CollectionCard card)
    {
        if (FullscreenDisplayed && card.Entity.Id == CollectionCards[CurrentCardIndex].Entity.Id)
        {
            CleanButtons();

            CreateButton(Localization.GetString("General_Add").ToUpper(),
                      false,
                      Add);
        }
    }

    protected override void UpdateCardInfo()
    {
        CleanButtons();

        UnityEngine.Debug.Log("Card: " + CurrentCardIndex);
        if (!CollectionCards[CurrentCardIndex].Owned)
        {
            _notOwned.gameObject.SetActive(true);
        }
        else
        {
            _notOwned.gameObject.SetActive(false);
        }

        _title.text = _isDeckShown ? Localization.GetString("Planeswalkers_Tab_Deck").ToUpper() : Localization.GetString("General_DeckInventoryTab").ToUpper();
        // Appends a one-based position, e.g. index 4 in a list of 12 gives " (5/12)".
        _title.text += " (" + (CurrentCardIndex + 1) + "/" + CollectionCards.Count + ")";
    }

    public override void Hide(bool useDismissNode)
    {
        if (FullscreenDisplayed)
        {
            if (_inventoryView != null)
            {
                _defaultSelectionList = _inventoryView.CurrentInventoryListView.SelectionList;
            }

            var defaultSelectionList = _isCollection ? _defaultSelectionList : _deckSelectionList;

            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(Disable());
            // The dismiss node is used only when the caller asks for it and the deck is being
            // shown.
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DismissFullsreen(defaultSelectionList, useDismissNode && _isDeckShown));
        }
    }

    public void Add()
    {
    }

    public void Remove()
    {
    }
}
