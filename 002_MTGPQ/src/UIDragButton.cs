/*
 * A Button that swallows the click ending a drag: pointer down clears the flag, any drag event
 * sets it, and a click after a drag only clears the flag instead of firing the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDragButton : Button, IDragHandler
{
    private bool _dragging;

    public void OnDrag(PointerEventData eventData)
    {
        _dragging = true;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        _dragging = false;
        base.OnPointerDown(eventData);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (_dragging)
        {
            _dragging = false;
        }
        else
        {
            base.OnPointerClick(eventData);
        }
    }
}
