/*
 * Fills a selection list of card suggestions for the quick-replace screens.
 * PopulateCardSuggestions first removes every existing item by key. It then replaces the contents
 * with the given cards, refreshes each card view with full-screen display disabled, and rebuilds
 * the snap scroll list.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Lorrorio.UI;

public class UGUIDeckBuildingSuggestionListView : MonoBehaviour
{

    [SerializeField]
    private RectTransform _list = null;
    [SerializeField]
    private UISnapScrollList _snapList = null;
    [SerializeField]
    private UISelectionList _selectionList = null;

    public void PopulateCardSuggestions(List<CollectionCard> cardStack, bool isRemoving)
    {
        List<object> keys = _selectionList.GetKeys();
        // A null key list skips the removal step.
        if (keys != null)
        {
            DeleteItemsFromView(keys);
        }

        _selectionList.Replace(cardStack);
        List<UISelectionListItem> items = _selectionList.GetItems();
        foreach (UISelectionListItem uItem in items)
        {
            UGUIBaseDeckCardView item = uItem.GetComponent<UGUIBaseDeckCardView>();
            item.RefreshData();
            item.DisableFullScreen(true);
        }

        // rebuild children needed for multiple opening
        _snapList.RebuildChildren();
    }

    private void DeleteItemsFromView(List<object> items)
    {
        foreach (var item in items)
        {
            _selectionList.RemoveItem(item);
        }
    }

    /// <summary>
    /// Callers read the current selection through this list.
    /// </summary>
    public UISelectionList GetSelectionList()
    {
        return _selectionList;
    }
}
