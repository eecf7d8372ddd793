/*
 * Pages a card collection through an inventory list view. Show works out the page count from the
 * list view's CardsPerPage and sets up the arrows and scrollbar. ShowCurrentPageCards then puts
 * the current page's slice into the selection list by diffing it against what is already shown.
 * Arrows and horizontal swipes go through PlayNextPage or PlayPreviousPage, which tween the list
 * out, rebuild it and tween it back in; a scrollbar drag does the same once the bar is deselected.
 * The InputDisabled lock, which also disables the scrollbar, keeps these transitions from
 * overlapping. Fullscreen on the card views stays off while a transition runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.UI;
using MTGPQ;
using MTGPQ.Effects;
using MTGPQ.Model;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UGUICardPagingView : DragReceiver
{
    [SerializeField] protected UGUIInventoryListView _inventoryListView = null;

    [SerializeField] private TextMeshProUGUI _inventoryCardCount = null;

    [SerializeField] private Text _pagesText = null;

    [SerializeField] private Button _previousArrow = null;

    [SerializeField] private Button _nextArrow = null;

    [SerializeField] protected Scrollbar _pageBar = null;

    /// <summary>
    /// All paging goes through this view. It stays null until Start points it at
    /// _inventoryListView, so Show called before Start cannot read CardsPerPage.
    /// </summary>
    protected UGUIInventoryListView _currentInventoryListView;

    /// <summary>
    /// The full, unpaged list passed to Show; every page is a slice of it.
    /// </summary>
    protected List<CollectionCard> _collectionCards;

    private int _currentPage = 0;
    /// <summary>
    /// Becomes 0 when Show gets an empty list, and EmptyList also sets it to 0; NextPage checks for
    /// that case.
    /// </summary>
    private int _totalPages = 1;

    private bool _inputDisabled = false;
    private bool _dragingPage = false;
    private bool _dragDisabledInput = false;
    /// <summary>
    /// Set by HideInformation and never cleared in this class; LoadListContent applies it to every
    /// card view it refreshes.
    /// </summary>
    private bool _isInformationHidden = false;

    protected override void Start()
    {
        _currentInventoryListView = _inventoryListView;

        _inventoryListView.gameObject.SetActive(true);
        
        // The listener only updates the page label while the bar moves; the page itself changes in
        // OnBarDeselected.
        _pageBar.onValueChanged.AddListener(OnPageChanged);
    }

    protected override void OnDestroy()
    {
        _pageBar.onValueChanged.RemoveListener(OnPageChanged);
    }

    public virtual void Show(List<CollectionCard> cards, bool forceFirstPage = false)
    {
        _collectionCards = cards;
        // Rounds up so a partial last page counts: 23 cards at 10 per page give 3 pages, and an
        // empty list gives 0.
        _totalPages = Mathf.CeilToInt((float)_collectionCards.Count / _currentInventoryListView.CardsPerPage);

        // _currentPage is kept across calls so a refreshed list stays on the same page.
        // forceFirstPage resets it, and otherwise a page past the new end is pulled back to the
        // last page.
        if (forceFirstPage == true)
        {
            _currentPage = 0;
        }
        else if (_currentPage >= _totalPages || _currentPage < 0)
        {
            //if its on edit mode, and you removed the last card, go to the previous page
            _currentPage = _totalPages - 1;
        }

        if (_totalPages > 1)
        {
            _pageBar.gameObject.SetActive(true);

            _pageBar.numberOfSteps = _totalPages;
            _pageBar.value = 0;
            // With numberOfSteps equal to the page count, the bar snaps to one step per page. The
            // extra 0.2 keeps the handle from getting tiny, so 5 pages give a size of 0.4.
            _pageBar.size = 0.2f + (1f / _totalPages);
            
            _nextArrow.gameObject.SetActive(true);
            // On page 0 only the next arrow is usable, and on the last page only the previous one.
            _nextArrow.interactable = _currentPage < _totalPages - 1;

            _previousArrow.gameObject.SetActive(true);
            _previousArrow.interactable = _currentPage > 0;
        }
        else
        {
            // With one page or none, the bar and both arrows are hidden rather than just disabled.
            _pageBar.gameObject.SetActive(false);
            _nextArrow.gameObject.SetActive(false);
            _previousArrow.gameObject.SetActive(false);
        }
        
        ShowCurrentPageCards();

        // Fullscreen is turned back on here because Hide and the page transitions turn it off.
        DisableFullscreen(false);
    }

    public void Hide()
    {
        DisableFullscreen(true);

        StopCoroutine(LoadListContent());

        _currentInventoryListView.SelectionList.Hide();
        // Show does not reactivate this object, so whoever calls Show after Hide must activate it
        // first.
        gameObject.SetActive(false);
    }

    public void HideList()
    {
        _currentInventoryListView.SelectionList.Hide();
    }

    public void HideInformation()
    {
        _isInformationHidden = true;
    }

    public virtual void EmptyList()
    {
        StopCoroutine(LoadListContent());

        _currentPage = 0;
        _totalPages = 0;

        // Unlike Show with an empty list, this leaves the bar and arrows active and only makes
        // them inert.
        _pagesText.text = "0/0";

        _pageBar.value = 0;
        _pageBar.numberOfSteps = 1;
        _pageBar.size = 1;

        _previousArrow.interactable = false;
        _nextArrow.interactable = false;

        _currentInventoryListView.SelectionList.Hide();
    }

    protected void ShowCurrentPageCards()
    {
        // For a null or empty list nothing happens, so the previous items, label and bar stay as
        // they were.
        if (_collectionCards != null && _collectionCards.Count > 0)
        {
            int intBaseCardsPerPage = _currentInventoryListView.CardsPerPage;

            // Takes a full page or whatever remains: with 23 cards, 10 per page, page 2 gives 23 -
            // 20 = 3 cards starting at index 20.
            int intCardsToShow = ((_collectionCards.Count - (_currentPage * intBaseCardsPerPage)) > intBaseCardsPerPage) ? intBaseCardsPerPage : _collectionCards.Count - (_currentPage * intBaseCardsPerPage);

            List<CollectionCard> cardsCollectionToShow = _collectionCards.GetRange((_currentPage * intBaseCardsPerPage), intCardsToShow);

            //have to remove things only present on the old list and add things only present on the new list
            List<object> allObjectsWereShowing = _currentInventoryListView.SelectionList.GetKeys();

            IEnumerable<CollectionCard> allCardsWereShowing = new List<CollectionCard>();
            
            if(allObjectsWereShowing != null)
            {
                allCardsWereShowing = allObjectsWereShowing.Cast<CollectionCard>();
            }

            IEnumerable<CollectionCard> toRemove = new List<CollectionCard>();
            IEnumerable<CollectionCard> toAdd = new List<CollectionCard>();

            if(allCardsWereShowing == null)
            {
                toAdd = cardsCollectionToShow;
            }
            else
            {
                // Except uses the cards' default equality and yields distinct items, so cards on
                // both the old and new page keep their list items, and only the differences are
                // removed or added.
                toRemove = allCardsWereShowing.Except(cardsCollectionToShow);
                toAdd = cardsCollectionToShow.Except(allCardsWereShowing);
            }

            foreach (CollectionCard collectionCard in toRemove)
            {
                _currentInventoryListView.SelectionList.RemoveItem(collectionCard);
            }

            foreach (CollectionCard collectionCard in toAdd)
            {
                _currentInventoryListView.SelectionList.AddItem(collectionCard);
            }

            // This runs on the CoroutineHelper singleton, so the refresh doesn't depend on this
            // object's active state.
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(LoadListContent());

            _pagesText.text = (_currentPage + 1).ToString() + "/" + _totalPages;
            // Because Show sets size to 0.2 + 1/total, the divisor works out to total - 1, so
            // pages spread evenly over 0..1. With 5 pages, page 2 gives 2 / (5 * 0.8) = 0.5 and
            // the last page gives 1.
            _pageBar.value = _currentPage / (_totalPages * (1 - (_pageBar.size - 0.2f)));
        }
    }

    protected virtual IEnumerator LoadListContent()
    {
        // Waits 0.1 seconds so the refresh runs after the items added in ShowCurrentPageCards.
        yield return new WaitForSeconds(0.1f);

        foreach (UISelectionListItem item in _currentInventoryListView.SelectionList.GetItems())
        {
            UGUIBaseDeckCardView cardView = item.gameObject.GetComponent<UGUIBaseDeckCardView>();

            if (cardView != null)
            {
                //set this again since when SelectionList.AddItem is called it instantiates a new dupe object
                cardView.SetShowCount(true);
                cardView.RefreshData();
                cardView.ShowNewCardTag();
                
                if (_isInformationHidden == true)
                {
                    cardView.HideInformation();
                }
            }
        }
    }

    public virtual void RefreshTotalCount(int i)
    {
        if (_inventoryCardCount != null)
        {
            // The localized General_Filters string is used as a format pattern, with the count as
            // its first argument.
            _inventoryCardCount.text = string.Format(Localization.GetString("General_Filters"), i.ToString());
        }
    }

    public void NextPage()
    {
        // Ignored on the last page and when there are no pages.
        if (_currentPage != _totalPages - 1 && _totalPages != 0)
        {
            StartCoroutine(PlayNextPage());
        }
    }

    /// <summary>
    /// increase is false when OnBarDeselected has already set _currentPage, so the coroutine only
    /// animates and rebuilds.
    /// </summary>
    private IEnumerator PlayNextPage(bool increase = true)
    {
        // While a transition holds the lock, a second request is dropped, not queued.
        if(InputDisabled == true)
        {
            yield break;
        }

        InputDisabled = true;

        DisableFullscreen(true);

        yield return StartCoroutine(_currentInventoryListView.TweenLeftOut.PlayAndWait());

        if (increase == true)
        {
            _currentPage++;
        }

        // The page is swapped between the two tweens, while the list is off screen.
        ShowCurrentPageCards();

        yield return StartCoroutine(_currentInventoryListView.TweenRightIn.PlayAndWait());

        if (_currentPage == _totalPages - 1)
        {
            _nextArrow.interactable = false;
        }

        // Any forward move leaves a page behind, so the back arrow is re-enabled; the next arrow
        // is only ever disabled here.
        _previousArrow.interactable = true;

        DisableFullscreen(false);

        InputDisabled = false;
    }

    public void PreviousPage()
    {
        if (_currentPage != 0)
        {
            StartCoroutine(PlayPreviousPage());
        }
    }

    /// <summary>
    /// Mirrors PlayNextPage with the tweens reversed, out to the right and in from the left; reduce
    /// is false for bar drags that already set the page.
    /// </summary>
    private IEnumerator PlayPreviousPage(bool reduce = true)
    {
        if (InputDisabled == true)
        {
            yield break;
        }

        InputDisabled = true;

        DisableFullscreen(true);

        yield return StartCoroutine(_currentInventoryListView.TweenRightOut.PlayAndWait());

        if (reduce == true)
        {
            _currentPage--;
        }

        ShowCurrentPageCards();

        yield return StartCoroutine(_currentInventoryListView.TweenLeftIn.PlayAndWait());

        if (_currentPage == 0)
        {
            _previousArrow.interactable = false;
        }

        _nextArrow.interactable = true;

        DisableFullscreen(false);
        
        InputDisabled = false;
    }

    public void DisableFullscreen(bool isDisabled)
    {
        // Returns early while the selection list has no item collection.
        if(_currentInventoryListView.SelectionList.GetItems() == null)
        {
            return;
        }

        foreach (UISelectionListItem item in _currentInventoryListView.SelectionList.GetItems())
        {
            UGUIBaseDeckCardView cardView = item.gameObject.GetComponent<UGUIBaseDeckCardView>();

            if (cardView != null)
            {
                cardView.DisableFullScreen(isDisabled);
            }
        }
    }

    public void OnPageChanged(float value)
    {
        //this is our way of knowing which page were on when the players drags the scrollbar on the bottom
        float floatPageSizeInverseView = 1 - (_pageBar.size - 0.2f);
        // Reverses the mapping in ShowCurrentPageCards: for 5 pages, value 0.5 gives round(0.5 * 5
        // * 0.8) = 2, shown as 3/5.
        int intWantedPageNumber = Mathf.RoundToInt(_pageBar.value * _totalPages * floatPageSizeInverseView);

        _pagesText.text = (intWantedPageNumber + 1).ToString() + "/" + _totalPages;
    }

    public void OnBarDeselected(BaseEventData eventData)
    {
        //this is our way of knowing which page were on when the players stops dragging the scrollbar on the bottom
        float floatPageSizeInverseView = 1 - (_pageBar.size - 0.2f);
        int intWantedPageNumber = Mathf.RoundToInt(_pageBar.value * _totalPages * floatPageSizeInverseView);

        // Jumps of several pages work too: the target is stored first, and the forward or backward
        // transition then runs with its own step turned off.
        if (intWantedPageNumber != _currentPage)
        {
            if (intWantedPageNumber > _currentPage)
            {
                //this happens when you "drag" the scrollbar forward in the page
                _currentPage = intWantedPageNumber;
                StartCoroutine(PlayNextPage(false));
            }
            else
            {
                //this happens when you "drag" the scrollbar backwards in the page
                _currentPage = intWantedPageNumber;
                StartCoroutine(PlayPreviousPage(false));
            }
        }
    }

    protected bool InputDisabled
    {
        get 
        { 
            return _inputDisabled; 
        }
        set 
        {
            _inputDisabled = value;
            // Locking input also locks the scrollbar, so it can't be dragged mid-transition.
            _pageBar.interactable = !value;
        }
    }

    public override void OnBeginDrag(object eventDataObject)
    {
        EffectController.ShowEffectHelpPopup(false, null, null);
    }

    public override void OnDrag(object eventDataObject)
    {
        // _dragingPage allows only one page change per drag gesture.
        if (InputDisabled || _dragingPage)
            return;

        PointerEventData eventData = eventDataObject as PointerEventData;

        float floatXDiference = eventData.position.x - eventData.pressPosition.x;

        // Horizontal travel of more than 40 units from the press point counts as a swipe. Dragging
        // right goes back a page and dragging left goes forward.
        if (Mathf.Abs(floatXDiference) > 40)
        {
            if (Mathf.Sign(floatXDiference) == 1)
            {
                PreviousPage();
            }
            else
            {
                NextPage();
            }

            // StartCoroutine runs a transition up to its first yield at once, so a started
            // transition already holds the lock and this stays false. It is true only when no
            // transition began, as on the first or last page, and then OnEndDrag releases the lock
            // this drag took.
            _dragDisabledInput = !InputDisabled;
            InputDisabled = true;
            _dragingPage = true;
        }
    }

    public override void OnEndDrag(object eventDataObject)
    {
        if (_dragDisabledInput)
        {
            InputDisabled = false;
            _dragDisabledInput = false;
        }
        // Clearing this lets the next drag change page again.
        _dragingPage = false;
    }
}
