/*
 * Adds an inspector-assigned confirmation popup view, exposed read-only, to the root and caching
 * behaviour of ContextBase.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.View;

public class ConfirmationPopupContext : ContextBase
{
    [SerializeField]
    [PresentationStateContextField(0)]
    private UGUIConfirmationPopupView _popupView;

    public UGUIConfirmationPopupView PopupView{ get{ return _popupView; } }
}
