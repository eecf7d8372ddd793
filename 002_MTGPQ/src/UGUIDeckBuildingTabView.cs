/*
 * Turns horizontal swipes on the tab bar into tab-change events. It also switches _currentNode's
 * rect between the collapsed and expanded reference layouts. A dispatcher listener hides or shows
 * all of its children when tabs are hidden.
 */
using Lorrorio.Core.Extensions;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UGUIDeckBuildingTabView : MonoBehaviour
{
    [SerializeField]
    private DeckBuildingEventDispatcher _eventDispatcher = null;
    [SerializeField]
    private RectTransform _collapsedNode = null;
    [SerializeField]
    private RectTransform _expendedNode = null;
    [SerializeField]
    private RectTransform _currentNode = null;
    [SerializeField]
    private float _swipeThreshold = 0f;

    /// <summary>
    /// Running total of horizontal movement, counting only drag events where horizontal motion
    /// exceeds vertical motion.
    /// </summary>
    private float xDrag = 0;

    private void Start()
    {
        _eventDispatcher.OnHideTabsEvent.AddListener(hide => gameObject.SetChildrenActive(!hide));
    }

    public void OnBeginDrag()
    {
        xDrag = 0f;

        // Pivot, anchors and both offsets are all copied because the offsets only mean something
        // relative to the anchors.
        _currentNode.pivot = _expendedNode.pivot;
        _currentNode.anchorMin = _expendedNode.anchorMin;
        _currentNode.anchorMax = _expendedNode.anchorMax;
        _currentNode.offsetMin = _expendedNode.offsetMin;
        _currentNode.offsetMax = _expendedNode.offsetMax;
    }

    public void OnDrag(object eventDataObject)
    {
        var dragEvent = eventDataObject as PointerEventData;
        if (Mathf.Abs(dragEvent.delta.x) > Mathf.Abs(dragEvent.delta.y))
        {
            xDrag += dragEvent.delta.x;
        }
    }

    public void OnEndDrag()
    {
        if (Mathf.Abs(xDrag) >= _swipeThreshold)
        {
            // A rightward swipe sends -1 and a leftward one sends +1. For example, xDrag = -120
            // with a threshold of 50 sends +1. With the default threshold of 0, even a zero total
            // passes, and Mathf.Sign(0) = 1 sends -1.
            _eventDispatcher.OnChangeTabEvent.Invoke(-(int)Mathf.Sign(xDrag));
        }
    }

    public void OnBackToOriginalPosition()
    {
        _currentNode.pivot = _collapsedNode.pivot;
        _currentNode.anchorMin = _collapsedNode.anchorMin;
        _currentNode.anchorMax = _collapsedNode.anchorMax;
        _currentNode.offsetMin = _collapsedNode.offsetMin;
        _currentNode.offsetMax = _collapsedNode.offsetMax;
    }

    public void OnCompleted()
    {
        _currentNode.pivot = _expendedNode.pivot;
        _currentNode.anchorMin = _expendedNode.anchorMin;
        _currentNode.anchorMax = _expendedNode.anchorMax;
        _currentNode.offsetMin = _expendedNode.offsetMin;
        _currentNode.offsetMax = _expendedNode.offsetMax;
    }
}
