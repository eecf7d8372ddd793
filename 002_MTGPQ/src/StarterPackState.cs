/*
 * Flow state for the starter pack screen. Preload loads its UI scene additively. Resolve waits for
 * a StarterPackContext in the context repo, then starts its controller with the target's
 * ProductId. CheckTransition returns to the parent state on a Close event, and Exit destroys the
 * context root. The outer loops let each sequence start over if it is advanced past its break.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;

public class StarterPackState : PresentationStateImplementation
{
	[SerializeField] private PresentationStateContextRepo _contextRepo;
	[SerializeField] private MTGPQ.Events.GenericStateEventDispatcher _eventDispatcher;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(Application.LoadLevelAdditiveAsync("scene_UI_StarterPack"));

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			var context = _contextRepo.WaitContext<StarterPackContext>();
			yield return status.SetWait(context);

			var activeTarget = Presentation.ActiveTarget;
			// A target without ProductId data passes an empty string.
			var productId = activeTarget.HasData("ProductId") ? activeTarget.GetData<string>("ProductId") : string.Empty;

			var starterPackController = context.Current.Controller;
			starterPackController.enabled = true;
			starterPackController.InitializeView(productId);

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status         = new FlowExecutionStatus();
		var relativeTarget = new RelativeTarget();
		var eventGates     = new EventGates(_eventDispatcher);
		while (true)
		{
			yield return status.SetReady();
			relativeTarget.Reset();

			// Only Close leads anywhere, to the relative path ".."; gates are reset on every pass
			// so a handled event is not seen again.
			switch (eventGates.FirstGateId())
			{
				case (int)GenericStateEvents.Close:
					relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
					break;
			}
			eventGates.ResetGates();

			if (relativeTarget.IsSet)
			{
				yield return status.SetReturn(relativeTarget);
			}

			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();
			var context = _contextRepo.GetContext<StarterPackContext>();
			// DestroyImmediate removes the context root within this same step.
			DestroyImmediate(context.Root);
			yield return status.SetBreak();
		}
	}
}
