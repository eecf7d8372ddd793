/*
 * Drives a popup presentation state through the flow stages. Preload loads or activates the
 * popup's UI scene. Resolve waits for the popup context, passes the product and amount from the
 * active target's "parameters" data to the popup view, and pauses every activity-log carousel.
 * CheckTransition polls dispatched events on each pass and returns to the parent state on Close.
 * Exit deactivates the scene and unpauses the carousels. Each stage is a generator that yields
 * FlowExecutionStatus values: SetReady first, SetBreak when finished.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;

public class DropChancePopupState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo = null;

    [SerializeField]
    private DropChancePopupEventDispatcher _eventDispatcher;

    private DropChancePopupContext _context = null;
    private DropChancePoupParameters _parameters;

    [SerializeField]
    string _sceneName = "scene_UI_DropChancePopup";

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitCoroutine(StartCoroutine(SceneCache.LoadOrActivate(_sceneName)));

			break;
		}

		yield return status.SetBreak();
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();
		
			// The first MoveNext shows whether the context is already registered, so the state
			// waits on the enumerator only when it is not.
			IEnumerator<DropChancePopupContext> context = _contextRepo.WaitContext<DropChancePopupContext>();

			if(context.MoveNext() && context.Current == null)
			{
				yield return status.SetWait(context);
			}

			// If the context is still null, one frame is yielded and Current is checked once more;
			// if it is still missing, the popup is left unconfigured.
			if (context.Current == null)
			{
				yield return status.SetWaitFrame(null);
			}

			if (context.Current != null)
			{
				_context = context.Current;

				var popup = _context.PopupView;

				// Carousels are paused only when parameters are found, but Exit unpauses them in
				// every case.
				if(Presentation.ActiveTarget.TryGetData<DropChancePoupParameters>("parameters",out _parameters))
				{
					popup.SetProduct(_parameters.m_pProduct,_parameters.m_iAmount);
					MTGPQ.View.ActivityLogWidgetMultipleViewBase[] carousels = GameObject.FindObjectsOfType<MTGPQ.View.ActivityLogWidgetMultipleViewBase>();

					for (int i = 0; i < carousels.Length; i++)
						carousels[i].paused = true;
				}
			}

			break;
		}

		yield return status.SetBreak();
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();

		RelativeTarget relativeTarget = new RelativeTarget();

		EventGates eventGates = new EventGates(_eventDispatcher);

		while (true)
		{
			yield return status.SetReady();

			relativeTarget.Reset();

			int gateId = -1;

			// A gate id that matches neither case leaves relativeTarget unset, so nothing
			// transitions on that pass.
			switch ((DropChancePopupEvents)(gateId = eventGates.FirstGateId()))
			{				
				case DropChancePopupEvents.Confirm:
					{
						Debug.Log("Nothing to confirm.");
					}
					break;
					
				
				case DropChancePopupEvents.Close:
					{
						// The ".." path relative to the states guid targets the parent state, so
						// closing goes back to whatever opened the popup.
						relativeTarget.SetName(ConfirmationPopupEvents.Close.ToString()).SetPath(false, Presentation.StatesGuid, "..");
					}
					break;
			}

			//reset gates at the end
			eventGates.ResetGates();

			// A transition is returned only when a case set a target; otherwise SetRestart loops
			// and polls the gates again on the next pass.
			if (relativeTarget.IsSet)
			{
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

			// Undoes Preload and Resolve: the scene is deactivated, not unloaded, and every
			// carousel found is resumed.
			SceneCache.Deactivate(_sceneName);

			MTGPQ.View.ActivityLogWidgetMultipleViewBase[] carousels = GameObject.FindObjectsOfType<MTGPQ.View.ActivityLogWidgetMultipleViewBase>();

			for (int i = 0; i < carousels.Length; i++)
				carousels[i].paused = false;

			break;
		}

		yield return status.SetBreak();
	}
}
