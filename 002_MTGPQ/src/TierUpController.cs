/*
 * Shows a tier-up screen. Before it starts, the static TierIndex and TierColor must be set. On
 * close, it sends the Exit event through the dispatcher.
 */
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.View;

public class TierUpController : MonoBehaviour
{
	public static int TierIndex = 0;
	public static ManaColor TierColor;

	public UGUITierUpView TierUpView { get; set; }
	public TierUpEventDispatcher Dispatcher { get; set; }

	void Start()
	{
		TierUpView.SetColor(TierColor);
		TierUpView.SetTierIndex(TierIndex);
		TierUpView.AnimateJauge();
	}

	void OnClose()
	{
		Dispatcher.TriggerEvent(TierUpEvent.Exit);
	}
}
