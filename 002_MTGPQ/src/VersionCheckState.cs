using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;

public class VersionCheckState : PresentationStateImplementation
{
	[SerializeField]
	private PresentationHostComponent _genericServiceRequestPresentation;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(VersionService.InitializeVersion);
			yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_Version_Initialize")).Run("GenericServiceRequestState"));

			yield return status.SetBreak();
		}
	}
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
