/*
 * Refreshes build configuration as an enumerator that reports a status on each step. In the editor
 * it only refreshes connect ids and succeeds at once. Otherwise it steps the build-info refresh,
 * yielding Active while that runs, and then either refreshes connect ids on success or yields a
 * localized no-response error.
 */
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;

namespace MTGPQ.Service
{
	public static class ConfigurationService
	{
		public static IEnumerator<IServiceRequestStatus> RefreshConfiguration()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;

			//-- When Editor -------------------------------------------------------

			if( Application.isEditor )
			{
				ApplicationContextProxy.Backend.RefreshConnectIds();	
				yield return ServiceRequestStatus.Success;
				yield break;
			}

			//-- All Other Times ---------------------------------------------------

			var refreshBuildInfoTask = BuildInfo.RefreshConfiguration(
					new DefaultServiceURLProvider(Lorrorio.Unity.BuildTools.ServiceId.AmazonS3Pull, ConfiguredItem.configuration));

			while (refreshBuildInfoTask.MoveNext())
			{
				yield return status;
			}

			// Once MoveNext returns false, Current holds the refresh's final status.
			if(refreshBuildInfoTask.Current.IsSuccess)
			{
				ApplicationContextProxy.Backend.RefreshConnectIds();
				status = ServiceRequestStatus.Success;
			}
			else
			{
				status = ServiceRequestStatus.CreateError(Lorrorio.Localization.Localization.GetString("Network_NoResponse"));
			}

			yield return status;
		}
	}
}
