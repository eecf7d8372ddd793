/*
 * Turns the backend's password-check promise into an enumerator that a caller steps until the
 * request settles, ending with the success or error status.
 */
using System.Collections.Generic;
using Magic;
using Magic.Backend;
using UnityEngine;

namespace MTGPQ.Service
{
	public static class PasswordService
	{
		public static IEnumerator<IServiceRequestStatus> VerifyPassword(string password)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise promise = ApplicationContextProxy.Backend.VerifyPassword(password);
			promise.AddFulfilled(delegate(ServiceResponseEmpty payload)
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(delegate(ServiceRequestError reason)
			{
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			// The callbacks overwrite the captured status, so the loop yields Active until one
			// fires, then yields the final status once.
			while (status.IsActive)
			{
				yield return status;
			}
			yield return status;
			yield break;
		}
	}
}
