using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Events;
using UnityEngine;

/// <summary>
/// The popup confirming a purchase paid with the game's currency: its title, text, cost and currency; the target is named after the button pressed
/// </summary>
public class ConfirmationPopupState : PresentationStateImplementation
{
	[SerializeField]
	private PresentationStateContextRepo _contextRepo = null;

	[SerializeField]
	private ConfirmationPopupEventDispatcher _eventDispatcher;

	[SerializeField]
	string _sceneName = "scene_UI_ConfirmationPopup";

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitCoroutine(StartCoroutine(SceneCache.LoadOrActivate(_sceneName)));

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			IEnumerator<ConfirmationPopupContext> context = _contextRepo.WaitContext<ConfirmationPopupContext>();
			yield return status.SetWait(context);

			context.Current.PopupView.ShowPopup(
				Presentation.GetParameter<string>("Title"),
				Presentation.GetParameter<string>("Desc"),
				Presentation.GetParameter<int>("Cost"),
				Presentation.GetParameter<CurrencyType>("Currency"));

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		EventGates eventGates = new EventGates(_eventDispatcher);

		while (true)
		{
			yield return status.SetReady();

			int gateId = eventGates.GetFirstGateIdAndReset();
			if (gateId != -1)
			{
				RelativeTarget relativeTarget = new RelativeTarget();
				relativeTarget.SetName(((ConfirmationPopupEvents)gateId).ToString()).SetPath(false, Presentation.StatesGuid, "..");
				yield return status.SetReturn(relativeTarget);
			}

			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			SceneCache.Deactivate(_sceneName);

			yield return status.SetBreak();
		}
	}
}
