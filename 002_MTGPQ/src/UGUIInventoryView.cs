/*
 * Extends the card paging view with a second, slim list layout and an empty-list message.
 * ToggleView swaps which layout is current, hides the other layout's selection list and changes
 * the toggle's icon. CurrentInventoryListView exposes the active layout, which the fullscreen view
 * reads to find the card that was opened.
 */
using System.Collections.Generic;
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class UGUIInventoryView : UGUICardPagingView
{
    [SerializeField] protected DeckBuildingEventDispatcher _eventDispatcher;
    [SerializeField] private UGUIInventoryListView _inventoryListViewSlim;
    [SerializeField] private GameObject _emptyText;
    [SerializeField] private Toggle _viewToggle;
    [SerializeField] private Toggle _cardToggle;

    protected override void Start()
    {
        base.Start();
        // The slim layout starts inactive once the base setup has run.
        _inventoryListViewSlim.gameObject.SetActive(false);
    }

    /// <summary>
    /// Replaces the base OnDestroy, which is not called from here.
    /// </summary>
    protected override void OnDestroy()
    {

    }

    public override void Show(List<CollectionCard> cards, bool forceFirstPage = false)
    {
        // The empty message is hidden before cards are shown and turned back on by EmptyList.
        _emptyText.SetActive(false);
        base.Show(cards, forceFirstPage);
    }

    public override void EmptyList()
    {
        base.EmptyList();
        _emptyText.SetActive(true);
    }

    public void ToggleView()
    {
        // Any current layout other than the standard one counts as slim, so a toggle from that
        // state always returns to the standard layout.
        if (_currentInventoryListView == _inventoryListView)
        {
            _currentInventoryListView = _inventoryListViewSlim;
            _inventoryListView.SelectionList.Hide();
            _inventoryListView.gameObject.SetActive(false);
            _inventoryListViewSlim.gameObject.SetActive(true);
            _viewToggle.image.sprite = IconFactory.Instance.GetDisplayStandardIcon;
        }
        else
        {
            _currentInventoryListView = _inventoryListView;
            _inventoryListViewSlim.SelectionList.Hide();
            _inventoryListView.gameObject.SetActive(true);
            _inventoryListViewSlim.gameObject.SetActive(false);
            _viewToggle.image.sprite = IconFactory.Instance.GetDisplayListIcon;
        }
    }

    public void ToggleAllCards(bool toggle)
    {

    }

    public UGUIInventoryListView CurrentInventoryListView
    {
        get { return _currentInventoryListView; }
    }

    private void OnShowCardDetails(CollectionCard card)
    {
        // Blocks paging input while card details are open; OnHideCardDetails turns it back on.
        InputDisabled = true;
    }

    private void OnHideCardDetails()
    {
        InputDisabled = false;
    }

    public Toggle CardToggle
    {
        get { return _cardToggle; }
    }
}
