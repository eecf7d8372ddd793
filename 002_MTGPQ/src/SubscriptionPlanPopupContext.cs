using MTGPQ.View;
using UnityEngine;
using Lorrorio.Unity.PresentationManager;

/// <summary>
/// Class SubscriptionPlanPopupContext.
/// Controls the subscription popup
/// </summary>
public class SubscriptionPlanPopupContext : ContextBase
{
	/// <summary>
	/// Registered at field index 0; PopupView gives read-only access.
	/// </summary>
	[SerializeField] [PresentationStateContextField(0)] private UGUISubscriptionPlanPopupView _popupView;
	public UGUISubscriptionPlanPopupView PopupView { get { return _popupView; } }
}
