/*
 * Passes salvage setup parameters and focus changes straight to the serialized SalvageController.
 */
using MTGPQ.Effects;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class SalvageContext : PresentationStateContext
{
	[SerializeField]
	private SalvageController _controller;

	public void SetupContext(SalvageStateParameters parameters)
	{
		_controller.Setup(parameters);
	}

	public void OnFocusChanged(bool focused)
	{
		_controller.OnFocusChanged(focused);
	}
}
