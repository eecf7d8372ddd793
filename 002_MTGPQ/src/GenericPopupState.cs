using System;
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.View;
using UnityEngine;

public class GenericPopupState : PresentationStateImplementation
{
	[SerializeField]
	private GenericPopupEventDispatcher _eventDispatcher;

	[SerializeField]
	private UGUIGenericPopupView _view;

	private EventGates _eventGates;

	private float _closeTime;

	private void Awake()
	{
		_eventGates = new EventGates(_eventDispatcher);
	}

	/// <summary>
	/// Called each time this state is the target of a presentation: the popup opens with no answer yet
	/// </summary>
	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			_eventGates.ResetGates();
			_closeTime = Presentation.HasParameter("Timeout") ? Time.time + Convert.ToSingle(Presentation.GetParameter<object>("Timeout")) : float.MaxValue;
			_view.ShowPopup(Presentation);

			yield return status.SetBreak();
		}
	}

	/// <summary>
	/// Called after Resolve until a button of the popup is pressed or its time is out: the target is named after the button
	/// </summary>
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status = new FlowExecutionStatus();

		while (true)
		{
			yield return status.SetReady();

			int gateId = _eventGates.GetFirstGateIdAndReset();
			if (gateId == -1 && Time.time >= _closeTime)
			{
				gateId = (int)GenericPopupEvents.Close;
			}

			if (gateId != -1)
			{
				var relativeTarget = new RelativeTarget();
				relativeTarget.SetName(((GenericPopupEvents)gateId).ToString()).SetPath(false, Presentation.StatesGuid, "..");
				yield return status.SetReturn(relativeTarget);
			}

			yield return status.SetRestart();
		}
	}
}
