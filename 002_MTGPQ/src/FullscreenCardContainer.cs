/*
 * A scrolling container for fullscreen card views. It fills items from its CollectionCard data,
 * remembers which item was last assigned to each index and turns clicks into navigation or
 * closing. Clicking the centered item or the background closes through the controller, clicking
 * another item scrolls to it, and clicks during a drag are ignored.
 */
using System;
using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class FullscreenCardContainer : GALROTEC.Flow.UIContainer<CollectionCard, FullscreenCardItem>, IPointerClickHandler
{
    [SerializeField] private CardFullscreenController _controller;
    protected Dictionary<int, FullscreenCardItem> m_dAssignedItems = new Dictionary<int, FullscreenCardItem>();
    public bool ShowMastery { get; set; }
    

    protected override void Assign(FullscreenCardItem item, int index)
    {
        CollectionCard collectionCard = Data[index];
        item.Assign(collectionCard, ShowMastery, false);
        // Overwrites any earlier entry for this index, so the map holds the most recently assigned
        // item per index. Entries are never removed here.
        m_dAssignedItems[index] = item;
    }

    protected override void DoOnItemClicked(GALROTEC.Flow.ItemBase item)
    {
        if (IsDragging)
        {
            return;
        }

        if (item.Index == GetCurrentIndex())
        {
            if (_controller != null)
            {
                _controller.OnClose();
            }
        }
        else
        {
            GoToElement(item.Index);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        
        if (IsDragging)
        {
            return;
        }
        
        if (_controller != null)
        {
            _controller.OnClose();
        }
        
        // Marks the event as used so it is not handled further.
        eventData.Use();
    }
    public FullscreenCardItem GetCardItem(int iIndex)
    {
        FullscreenCardItem pFullscreenCardItem = null;
        // Returns null when no item has been assigned to that index.
        m_dAssignedItems.TryGetValue(iIndex, out pFullscreenCardItem);
        return pFullscreenCardItem;
    }
}
