using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;

public class GuestLoginState : PresentationStateImplementation
{
	[SerializeField]
	private PresentationHostComponent _genericServiceRequestPresentation;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			string guestId;
			string guestPassword;
			KeyChainBinding.GetKeyChainData(out guestId, out guestPassword, null);

			// a device without a guest account asks the server for one, and keeps it
			if (string.IsNullOrEmpty(guestId) || string.IsNullOrEmpty(guestPassword))
			{
				IServiceRequestFactory requestGuestIdFactory = ServiceRequestFactory.CreateFactory(LoginService.RequestGuestId);
				IEnumerator<Target> runRequestGuestId = RunSubPresentation.Create(_genericServiceRequestPresentation)
					.AddParameter("RequestFactory", requestGuestIdFactory)
					.AddParameter("Text", Localization.GetString("Service_Login_LoginGuest"))
					.Run("GenericServiceRequestState");
				yield return status.SetWait(runRequestGuestId);

				ServiceRequestStatus requestGuestIdStatus = runRequestGuestId.Current.GetData<ServiceRequestStatus>(ServiceRequestStatus.ParameterName);
				if (requestGuestIdStatus.State == ServiceRequestStatusState.Success)
				{
					ServiceResponseGenerateCredential credential = (ServiceResponseGenerateCredential)requestGuestIdStatus.Payload;
					guestId = credential.Identifier;
					guestPassword = credential.Password;
					KeyChainBinding.SetKeyChainData(guestId, guestPassword);
				}
			}

			if (!string.IsNullOrEmpty(guestId) && !string.IsNullOrEmpty(guestPassword))
			{
				IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(() => LoginService.LoginGuest(guestId, guestPassword));
				IEnumerator<Target> run = RunSubPresentation.Create(_genericServiceRequestPresentation)
					.AddParameter("RequestFactory", requestFactory)
					.AddParameter("Text", Localization.GetString("Service_Login_LoginGuest"))
					.Run("GenericServiceRequestState");
				yield return status.SetWait(run);

				IServiceRequestStatus serviceRequestStatus = run.Current.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName);
				if (serviceRequestStatus.State == ServiceRequestStatusState.Success)
				{
					ApplicationContextProxy.UserProfile.ValidInfo = true;
					ApplicationContextProxy.UserProfile.GuestAutoLogin = true;
					ApplicationContextProxy.UserProfile.FacebookAutoLogin = false;
					ApplicationContextProxy.UserProfile.Save();
				}
			}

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
