using System.Collections.Generic;
using Magic.Backend;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Service
{
	/// <summary>
	/// Initializes every database the StaticDatabaseLocator holds, one after the other
	/// </summary>
	public class InitializeDBService : MonoBehaviour, IService
	{
		public bool NeedsInitialization()
		{
			foreach (IDatabase database in ApplicationContextProxy.StaticDatabaseLocator.GetList<IDatabase>())
			{
				if (!database.Initialized)
				{
					return true;
				}
			}
			return false;
		}

		public IServiceRequestFactory InitializeDBFactory()
		{
			return ServiceRequestFactory.CreateFactory(InitializeDatabases);
		}

		public IEnumerator<IServiceRequestStatus> GetSdChanges(int iVersion)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;

			Backend.ServerPromise<ServiceResponseGetSdChanges> changesPromise =
				ApplicationContextProxy.Backend.GetSdChanges(iVersion);

			changesPromise.AddFulfilled((payload) =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			changesPromise.AddFailed((reason) =>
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

		private IEnumerator<IServiceRequestStatus> InitializeDatabases()
		{
			foreach (IDatabase database in ApplicationContextProxy.StaticDatabaseLocator.GetList<IDatabase>())
			{
				if (database.Initialized)
				{
					continue;
				}
				IEnumerator<IServiceRequestStatus> initialize = database.Initialize();
				IServiceRequestStatus status = null;
				while (Step(database, initialize, ref status) && status.State == ServiceRequestStatusState.Active)
				{
					yield return status;
				}
				if (status != null && status.State == ServiceRequestStatusState.Error)
				{
					yield return status;
					yield break;
				}
			}
			yield return ServiceRequestStatus.Success;
		}

		private static bool Step(IDatabase database, IEnumerator<IServiceRequestStatus> initialize, ref IServiceRequestStatus status)
		{
			try
			{
				if (!initialize.MoveNext())
				{
					return false;
				}
				status = initialize.Current;
				return status != null;
			}
			catch (System.Exception exception)
			{
				Debug.LogError("[InitializeDBService] " + database.GetType().Name + ": " + exception.Message);
				status = ServiceRequestStatus.CreateError(exception.Message);
				return false;
			}
		}
	}
}
