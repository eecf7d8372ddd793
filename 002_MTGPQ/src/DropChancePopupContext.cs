/*
 * Adds an inspector-assigned drop chance popup view, exposed read-only, to the root and caching
 * behaviour of ContextBase.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.View;

public class DropChancePopupContext : ContextBase
{
    [SerializeField]
    [PresentationStateContextField(0)]
    private UGUIDropChancePopupView _popupView;

    public UGUIDropChancePopupView PopupView{ get{ return _popupView; } }
}
