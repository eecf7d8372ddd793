/*
 * Exposes the serialized showcase popup view, marked as a game context field, through a read-only
 * property.
 */
using MTGPQ;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

using MTGPQ.View;

public class ShowcasePopupContext : ContextBase
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private UGUIShowcasePopupView _popupView;
	public UGUIShowcasePopupView PopupView
	{
		get { return _popupView; }
	}
}
