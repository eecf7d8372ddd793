/*
 * Shows inventory cards fullscreen one at a time in a row of swipeable nodes, and animates a card
 * from the inventory grid into fullscreen and back. Show records the card list and index, then
 * AnimateFullscreen clones the grid's card view into the center node, resizes it and fills the
 * neighbouring nodes. Update then shifts the shared card index as nodes are swiped to slot 2 or -2
 * and refills them. Hide starts DismissFullsreen, which tweens the center card back to its grid
 * slot or to a dismiss node. FullscreenDisplayed gates swiping and hiding until the open animation
 * has finished.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class UGUIFullscreenInventoryView : UGUIFullscreenView
{
    [SerializeField] protected DeckBuildingEventDispatcher _eventDispatcher;
    [SerializeField] protected UGUIInventoryView _inventoryView;
    [SerializeField] protected UISelectionList _defaultSelectionList;
    [SerializeField] private Transform _fullscreenNode;
    [SerializeField] private Transform _dismissNode;
    [SerializeField] private string _titleKey;
    [SerializeField] protected Text _notOwned;
    /// <summary>
    /// The cards being paged through, set by Show and indexed through both the raw and the clamped
    /// card index.
    /// </summary>
    protected List<CollectionCard> CollectionCards;
    /// <summary>
    /// Raw index of the centered card. With limits on, it can step one past either end, so card
    /// lookups read it through CurrentCardIndex.
    /// </summary>
    private int _currentCardIndex;
    /// <summary>
    /// The grid card view the fullscreen opened from. Its card view is hidden while fullscreen is
    /// shown and is re-enabled on dismiss.
    /// </summary>
    private UGUIBaseDeckCardView _originalCardView;
    /// <summary>
    /// True from the end of the open animation until dismissal starts; Update and Hide do nothing
    /// while it is false.
    /// </summary>
    protected bool FullscreenDisplayed;

    /// <summary>
    /// Clamps the raw index into 0..Count-1: -1 reads as 0, and Count reads as Count-1. With an
    /// empty list it returns -1. The setter stores the raw value unchanged.
    /// </summary>
    protected int CurrentCardIndex
    {
        get
        {
            if (_currentCardIndex < 0)
            {
                return 0;
            }
            if (_currentCardIndex >= CollectionCards.Count)
            {
                return CollectionCards.Count - 1;
            }
            return _currentCardIndex;
        }
        set { _currentCardIndex = value; }
    }

    protected override void Update()
    {
        if (!FullscreenDisplayed)
        {
            return;
        }
        bool outOfBounds = false;
        float setX = 0.5f;
        // setX is only used if a step goes out of bounds, and the nodes are reverted after the
        // loop.
        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.RequiresNewContent)
            {
                // A node at slot 2 steps the index forward by one, and a node at -2 steps it back
                // by one.
                if (fullscreenNode.CurrentNodeIndex == 2)
                {
                    _currentCardIndex++;
                }
                else if (fullscreenNode.CurrentNodeIndex == -2)
                {
                    _currentCardIndex--;
                }
                // With limits, stepping past either end sets outOfBounds and leaves the raw index
                // out of range. setX is 1 when the index is before the first card and 0 when it is
                // after the last.
                if (_useLimits)
                {
                    if (_currentCardIndex < 0 || _currentCardIndex >= CollectionCards.Count)
                    {
                        outOfBounds = true;
                        setX = _currentCardIndex < 0 ? 1f : 0f;
                    }
                }
                else
                {
                    // Without limits the index wraps: with 5 cards, -1 becomes 4 and 5 becomes 0.
                    if (_currentCardIndex < 0)
                    {
                        _currentCardIndex += CollectionCards.Count;
                    }
                    _currentCardIndex %= CollectionCards.Count;
                }
                // The node is refilled with its new card only while the index is in range.
                if (!outOfBounds)
                {
                    UpdateCardInfo();
                    fullscreenNode.RemoveNodeContent();
                    CreateFullscreenAtNode(fullscreenNode);
                }
                // _indexChanged fires even when the step went out of bounds.
                _indexChanged.Invoke();
            }
            // Whenever the drag tween's time differs from 0.5, the effect help popup is hidden.
            if (fullscreenNode.DragTween.CurrentTweenTime != 0.5f)
            {
                EffectController.ShowEffectHelpPopup(false);
            }
        }
        // Every node is reverted with the same setX, not only the node that asked for new content.
        if (outOfBounds)
        {
            foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
            {
                fullscreenNode.RevertNode(setX);
            }
        }
    }

    public void Show(List<CollectionCard> collectionCards, int cardIndex)
    {
        // A call made while the fullscreen is already active is ignored.
        if (FullscreenActive)
        {
            return;
        }
        // Swiping and hiding stay off until AnimateFullscreen sets this flag at its end.
        FullscreenDisplayed = false;
        _currentCardIndex = cardIndex;
        CollectionCards = collectionCards;
        _root.gameObject.SetActive(true);
        base.Show();
        UpdateCardInfo();
        // Uses the selection list of whichever inventory layout is current, so the source card is
        // found in the visible grid.
        if (_inventoryView != null)
        {
            _defaultSelectionList = _inventoryView.CurrentInventoryListView.SelectionList;
        }
        // The open animation and Enable run side by side on the shared coroutine helper.
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(AnimateFullscreen(_defaultSelectionList));
        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(Enable());
    }

    protected virtual void UpdateCardInfo()
    {
        // The owned check uses the clamped index, while the title position uses the raw one: raw
        // index 2 of 10 cards gives the localized title in upper case followed by " (3/10)".
        _notOwned.gameObject.SetActive(!CollectionCards[CurrentCardIndex].Owned);
        _title.text = Localization.GetString(_titleKey).ToUpper();
        _title.text += " (" + (_currentCardIndex + 1) + "/" + CollectionCards.Count + ")";
    }

    protected IEnumerator AnimateFullscreen(UISelectionList selectionList)
    {
        // Places nodes in slots centered on zero: 5 nodes give halfNodes 2 and slots -2..2, while
        // 4 nodes give slots -2..1.
        int halfNodes = Mathf.FloorToInt(0.5f*_fullscreenNodes.Count);
        for (int i = 0; i < _fullscreenNodes.Count; i++)
        {
            _fullscreenNodes[i].ResetNode(i - halfNodes, _hiddenRoot);
        }

        // Matches grid items to the current card by entity id, and the last match wins. If nothing
        // matches, _originalCardView keeps any earlier value; when that value is null the
        // coroutine ends early and FullscreenDisplayed stays false.
        foreach (UISelectionListItem selectionItem in selectionList.GetItems())
        {
            if ((selectionItem.data as CollectionCard).Entity.Id == CollectionCards[CurrentCardIndex].Entity.Id)
            {
                _originalCardView = selectionItem.gameObject.GetComponent<UGUIBaseDeckCardView>();
            }
        }

        if (_originalCardView == null)
        {
            yield break;
        }

        // The clone starts at the original's position and size under the slot-0 node, or under
        // _root if no node is in slot 0. The original is then marked seen and hidden, so only the
        // clone is visible.
        UGUIBaseDeckCardView cloneCardView = _originalCardView.CloneView();
        CardArtData cardArtData = CollectionCards[CurrentCardIndex].CardArtData;
        RectTransform cloneTransform = cloneCardView.transform as RectTransform;
        RectTransform thisTransform = _originalCardView.transform as RectTransform;
        Transform fullscreenNodeTransform = _root;
        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.CurrentNodeIndex == 0)
            {
                fullscreenNodeTransform = fullscreenNode.transform;
            }
        }
        cloneTransform.SetParent(fullscreenNodeTransform, false);
        cloneTransform.position = thisTransform.position;
        cloneTransform.sizeDelta = thisTransform.sizeDelta;
        _originalCardView.CardView.SetSeen();
        _originalCardView.CardView.gameObject.SetActive(false);
        
        // Waits one fixed update before reading the clone's button and tweens.
        yield return new WaitForFixedUpdate();
        
        Button fullscreenButton = cloneCardView.FullscreenButton;
        // Removes the clone's fullscreen button listeners so tapping it does nothing while it is
        // shown fullscreen.
        fullscreenButton.onClick.RemoveAllListeners();

        TweenGroup cloneTween = cloneCardView.FullscreenTween;
        // Retargets the clone's first tween parameter at _fullscreenNode, so the clone moves there
        // while it resizes.
        cloneTween.tweenParameter[0].destinationTarget = _fullscreenNode;
        List<TweenGroup> tweens = new List<TweenGroup>
        {
            cloneTween,
            cloneCardView.ChildFullscreenInTween
        };

        // The size animation only starts once the clone reports its content as loaded.
        while (!cloneCardView.IsContentLoaded)
        {
            yield return null;
        }
        IEnumerator wrapper;
        // Slim cards grow from SlimRect over 0.15 and other cards grow from HandFullRect over 0.1;
        // both end at FullscreenRect.
        if (_originalCardView.CardView.GetSlimVersion)
        {
            wrapper = cloneCardView.AnimateSizeChange(DataUtilities.CreateRectFromData(cardArtData.SlimRect),
                                                      DataUtilities.CreateRectFromData(cardArtData.FullscreenRect), 0.15f,
                                                      Constants.kSlimReference, Constants.kPreviewReference,
                                                      tweens);
        }
        else
        {
            wrapper = cloneCardView.AnimateSizeChange(DataUtilities.CreateRectFromData(cardArtData.HandFullRect),
                                                      DataUtilities.CreateRectFromData(cardArtData.FullscreenRect), 0.1f,
                                                      Constants.kCardInventoryReference, Constants.kPreviewReference,
                                                      tweens);
        }
        cloneCardView.CardView.ActivateFullscreen();
        cloneCardView.EnableInputs(false);
        // The size animation is awaited only when Prime returns true.
        CoreTask task = CoreTask.Wrap(wrapper);
        if (task.Prime())
        {
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        }

        // The neighbouring slots are filled only after the center card is in place, and dragging
        // is enabled by restoring the default sensitivity.
        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.CurrentNodeIndex != 0)
            {
                CreateFullscreenAtNode(fullscreenNode);
            }
            fullscreenNode.DragTween.DragSensitivity = _defaultDragSensitivity;
        }

        FullscreenDisplayed = true;
        cloneCardView.CardView.UpdateFontAsset();
    }

    protected override void CreateFullscreenAtNode(UGUIFullscreenNode node)
    {
        // A node shows the card at the center index plus its slot: index 3 at slot -1 shows card
        // 2. With limits, a slot past either end leaves the node empty. Without limits the index
        // wraps, so with 5 cards, index 4 at slot 2 gives 6 % 5 = 1.
        int nodeIndex = _currentCardIndex + node.CurrentNodeIndex;
        if (_useLimits)
        {
            if (nodeIndex < 0 || nodeIndex >= CollectionCards.Count)
            {
                return;
            }
        }
        else
        {
            if (nodeIndex < 0)
            {
                nodeIndex += CollectionCards.Count;
            }
            nodeIndex %= CollectionCards.Count;
        }
        // Clones the slot-0 card view with the new card's data, so a card must already be in slot
        // 0. The clone copies that view's local position and size.
        UGUIBaseDeckCardView centerCardView = CenterCardView();
        UGUIBaseDeckCardView cardView = centerCardView.CloneView(CollectionCards[nodeIndex]);
        
        CardArtData cardArtData = CollectionCards[nodeIndex].CardArtData;
        CardData cardData = CollectionCards[nodeIndex].Data;
        
        RectTransform cloneTransform = cardView.transform as RectTransform;
        RectTransform thisTransform = centerCardView.transform as RectTransform;
        cloneTransform.SetParent(node.transform, false);
        cloneTransform.localPosition = thisTransform.localPosition;
        cloneTransform.sizeDelta = thisTransform.sizeDelta;
        
        Button  fullscreenButton = cardView.FullscreenButton;
        fullscreenButton.onClick.RemoveAllListeners();

        // Unowned cards get the not-owned look and the inventory text strings.
        if (!CollectionCards[nodeIndex].Owned)
        {
            cardView.CardView.ShowNotOwned();
            cardView.CardView.ShowInventoryString(cardData);
            cardView.CardView.ShowFullscreenInventoryString(cardData);
        }

        // Jumps the child fullscreen-in tween to time 1 instead of animating it.
        cardView.ChildFullscreenInTween.UpdateTime(1f);
        cardView.CardView.RefreshData();
        
        // Requests the card art masked to FullscreenRect at the preview reference size.
        ArtManager.RequestRawImageTextureWithMask(cardArtData, cardView.CardView.CardBackground,
                                                  cardView.CardView.CardMask.rectTransform, Constants.kPreviewReference,
                                                  cardArtData.FullscreenRect,
                                                  ArtManager.GetCardArtPath(cardData, cardArtData));
        cardView.CardView.ActivateFullscreen();
        cardView.EnableInputs(false);
    }

    /// <summary>
    /// The parameterless Hide returns the card to its grid item when one is found.
    /// </summary>
    public override void Hide()
    {
        Hide(false);
    }
    
    public virtual void Hide(bool useDismissNode)
    {
        // Does nothing until the open animation has finished, so a Hide call made during opening
        // is ignored.
        if (FullscreenDisplayed)
        {
            if (_inventoryView != null)
            {
                _defaultSelectionList = _inventoryView.CurrentInventoryListView.SelectionList;
            }
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(Disable());
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DismissFullsreen(_defaultSelectionList, useDismissNode));
        }
    }

    protected IEnumerator DismissFullsreen(UISelectionList selectionList, bool useDismissNode = false)
    {
        // Clears the flag first, so Update stops paging and a second Hide cannot start another
        // dismissal.
        FullscreenDisplayed = false;
        UGUIBaseDeckCardView centerCardView = CenterCardView();
        // If slot 0 holds no card view and the raw index is out of range, the nearest real card is
        // used instead: slot 1 when the index is below 0, and slot -1 when it is past the end.
        if (centerCardView == null)
        {
            if (_currentCardIndex < 0)
            {
                centerCardView = CenterCardView(1);
            }
            else if (_currentCardIndex >= CollectionCards.Count)
            {
                centerCardView = CenterCardView(-1);
            }
        }
        // Clears every node except the one holding the center card, and turns dragging off.
        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.GetComponentInChildren<UGUIBaseDeckCardView>() != centerCardView)
            {
                fullscreenNode.RemoveNodeContent();
            }
            fullscreenNode.DragTween.DragSensitivity = 0f;
        }

        UGUIBaseDeckCardView dismissCardView = null;

        // Finds the grid item for the current card by entity id, in the same way as
        // AnimateFullscreen.
        foreach (UISelectionListItem selectionItem in selectionList.GetItems())
        {
            if ((selectionItem.data as CollectionCard).Entity.Id == CollectionCards[CurrentCardIndex].Entity.Id)
            {
                dismissCardView = selectionItem.gameObject.GetComponent<UGUIBaseDeckCardView>();
            }
        }
        
        CardArtData cardArtData = CollectionCards[CurrentCardIndex].CardArtData;

        TweenGroup cloneTween = centerCardView.FullscreenTween;
        // The card flies to _dismissNode when asked to, or when the current card has no grid item;
        // otherwise it flies to that item.
        cloneTween.tweenParameter[0].destinationTarget = useDismissNode || dismissCardView == null ? _dismissNode : dismissCardView.transform;

        List<TweenGroup> tweens = new List<TweenGroup>
        {
            cloneTween,
            centerCardView.ChildFullscreenOutTween
        };

        // When the card returns to a different grid item, the original grid card is shown at once;
        // when it returns to its own item, it is shown only after the animation finishes.
        if (_originalCardView != dismissCardView && _originalCardView.CardView != null)
        {
            _originalCardView.CardView.gameObject.SetActive(true);
        }

        IEnumerator wrapper;
        // Runs the opening size change in reverse, back to SlimRect or HandFullRect.
        if (centerCardView.CardView.GetSlimVersion)
        {
            wrapper = centerCardView.AnimateSizeChange(DataUtilities.CreateRectFromData(cardArtData.FullscreenRect),
                                                       DataUtilities.CreateRectFromData(cardArtData.SlimRect), 0.15f,
                                                       Constants.kPreviewReference, Constants.kSlimReference, tweens);
        }
        else {
            wrapper = centerCardView.AnimateSizeChange(DataUtilities.CreateRectFromData(cardArtData.FullscreenRect),
                                                       DataUtilities.CreateRectFromData(cardArtData.HandFullRect), 0.1f,
                                                       Constants.kPreviewReference, Constants.kCardInventoryReference, tweens);
        }
        CoreTask task = CoreTask.Wrap(wrapper);
        if(task.Prime())
        {
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
        }
        
        HideRoot();

        if (_originalCardView == dismissCardView && _originalCardView.CardView != null)
        {
            _originalCardView.CardView.gameObject.SetActive(true);
        }

        // The node holding the center card is cleared only after the root is hidden, so the
        // returning card stays visible through the animation.
        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.GetComponentInChildren<UGUIBaseDeckCardView>() == centerCardView)
            {
                fullscreenNode.RemoveNodeContent();
            }
        }
    }

    /// <summary>
    /// Returns the card view under the node at the given slot. If several nodes share that slot the
    /// last one wins, and null is returned if none does.
    /// </summary>
    private UGUIBaseDeckCardView CenterCardView(int centerIndex = 0)
    {
        UGUIBaseDeckCardView centerCardView = null;

        foreach (UGUIFullscreenNode fullscreenNode in _fullscreenNodes)
        {
            if (fullscreenNode.CurrentNodeIndex == centerIndex)
            {
                centerCardView = fullscreenNode.GetComponentInChildren<UGUIBaseDeckCardView>();
            }
        }

        return centerCardView;
    }

    /// <summary>
    /// Uses the clamped index, so it stays in range after an out-of-bounds swipe.
    /// </summary>
    public CollectionCard GetCardAtCurrentIndex()
    {
        return CollectionCards[CurrentCardIndex];
    }
}
