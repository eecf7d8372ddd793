/*
 * Loads the player profile from the backend by running ProfileService.LoadProfile through the
 * generic backend service request sub-presentation, with a localized progress text, and then
 * always returns to the parent path. Resolve waits for that request before breaking, so the
 * profile load has finished by the time Resolve completes.
 */
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Service;
using Solmevio.Trigger;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadProfileState : PresentationStateImplementation
{
	[SerializeField]
	private PresentationHostComponent _genericBackendServiceRequestPresentation;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile);
			yield return status.SetWait(RunSubPresentation.Create(_genericBackendServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_Profile_Retrieve")).Run("GenericBackendServiceRequestState"));

			yield return status.SetBreak();
		}
	}
	/// <summary>
	/// No condition is checked; every pass yields the same return to the parent path.
	/// </summary>
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			RelativeTarget target = new RelativeTarget();
			target.SetPath(false, Presentation.StatesGuid, "..");
			yield return status.SetReturn(target);

			yield return status.SetBreak();
		}
	}
}
