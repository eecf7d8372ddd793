/*
 * Turns the backend's version promises into iterators that a ServiceRequest-style runner can poll.
 * On success they update the version model; on failure they log the reason and yield an error
 * status. Each iterator yields an active status until one of the promise callbacks replaces it,
 * then yields the terminal status once more.
 */
using System.Collections.Generic;
using UnityEngine;

using Magic.Backend;
using Magic.Backend.Models;

namespace MTGPQ.Service
{
	public static class VersionService
	{
		public static IEnumerator<IServiceRequestStatus> InitializeVersion()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			
			Magic.Backend.Backend.ServerPromise<VersionResponse> versionPromise =
				ApplicationContextProxy.Backend.GetVersion();
			
			versionPromise.AddFulfilled((payload) =>
			{
				// The model is initialized before the success status is set, so the caller sees
				// the data as soon as it sees success.
				ApplicationContextProxy.VersionModel.Initialize(payload);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			versionPromise.AddFailed((reason) =>
			                         {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			
			// If the promise never settles, this loop yields the active status forever.
			while (status.IsActive)
			{
				yield return status;
			}
			
			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> UpdateOverrideDataVersion()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;

			Magic.Backend.Backend.ServerPromise<ServiceResponseOverrideDataVersion> versionPromise =
					ApplicationContextProxy.Backend.GetOverrideDataVersion();

			versionPromise.AddFulfilled((payload) =>
			{
				// Only the payload id is stored.
				ApplicationContextProxy.VersionModel.OverridedDataVersion = payload.Id;
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			versionPromise.AddFailed((reason) =>
											 {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}
			
			yield return status;
		}
	}
}
