/*
 * Brings up the game's shared systems in a fixed order before returning to the parent path: asset
 * bundles, the database, server-side override data and player metadata, then the local managers.
 * Each remote step runs through the same generic service request sub-presentation, which is passed
 * a RequestFactory and a localized Text. Resolve waits for each step to finish before the next one
 * starts. A step is skipped when its check says it is not needed, and all server work is skipped
 * when the profile's IgnoreServer is set.
 */
using Lorrorio.Localization;
using Lorrorio.Unity.AssetBundleManager;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ;
using MTGPQ.Context;
using MTGPQ.Data;
using MTGPQ.Service;
using Solmevio.Trigger;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadDefaultSystemState : PresentationStateImplementation
{
	[SerializeField]
	private AssetBundleManager _assetBundleManager;
	[SerializeField]
	private PresentationHostComponent _genericServiceRequestPresentation;

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			if (!_assetBundleManager.IsInitialized)
			{
				// The OnLoadingStart and OnLoadingFinish events share the Startup_AssetBundle tag
				// and bracket only the asset bundle wait.
				RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Startup_AssetBundle");

				var initializeAssetBundleManagerService = ApplicationContextProxy.ServiceLocator.Get<InitializeAssetBundleManagerService>();
				IServiceRequestFactory requestFactory = initializeAssetBundleManagerService.InitializeAssetBundleManagerFactory();
				yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_AssetBundle_Initialize")).Run("GenericServiceRequestState"));

				RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Startup_AssetBundle");
			}

			var initializeDBService = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>();
			if (initializeDBService.NeedsInitialization())
			{
				IServiceRequestFactory requestFactory = initializeDBService.InitializeDBFactory();
				yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_Database_Initialize")).Run("GenericServiceRequestState"));
			}

			if(!ApplicationContextProxy.UserProfile.IgnoreServer)
			{
				if (ApplicationContextProxy.UserProfile.IsLoggedIn())
				{
					DatabaseOverrider pDatabaseOverrider = ApplicationContextProxy.StaticDatabaseLocator.GetComponent<DatabaseOverrider>();
					// Both override requests run only when the component exists, the user is
					// logged in and it reports that initialization is needed. The version update
					// is waited on before the override data request starts.
					if (pDatabaseOverrider != null && pDatabaseOverrider.IsInitializeNeeded() == true)
					{
						{
							IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(VersionService.UpdateOverrideDataVersion);
							yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_DatabaseOverride_Initialize")).Run("GenericServiceRequestState"));
						}
						{
							IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(pDatabaseOverrider.UpdateRequestData);
							yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_DatabaseOverride_Initialize")).Run("GenericServiceRequestState"));
						}
					}
				}

				PlayerMetaData pMetaData = ApplicationContextProxy.UserProfile.GetMetaData();
				// Metadata sync runs whether or not the logged-in branch above ran, but only when
				// there is metadata and the token is not empty. For example, if the stored
				// AppsflyerId matches the current one but MixpanelId differs, bChanged becomes
				// true and one update request is sent. If both match, nothing is sent.
				if (pMetaData != null && ApplicationContextProxy.UserProfile.Token != string.Empty )
				{
					Boolean bChanged = false;
					string sAppsFlyierId = AppsFlyer.getAppsFlyerId();
					if (pMetaData.AppsflyerId != sAppsFlyierId)
					{
						pMetaData.AppsflyerId = sAppsFlyierId;
						bChanged = true;
					}
					string sMixpanelId = ApplicationContextProxy.UserProfile.Identifier;
					if(pMetaData.MixpanelId != sMixpanelId)
					{
						pMetaData.MixpanelId = sMixpanelId;
						bChanged = true;
					}
					
					if (bChanged == true )
					{
						{
							// The lambda captures pMetaData, which already holds both updated ids,
							// so the request sends the changed values.
							IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(() => ProfileService.UpdatePlayerMetaData(pMetaData));
							yield return status.SetWait(RunSubPresentation.Create(_genericServiceRequestPresentation).AddParameter("RequestFactory", requestFactory).AddParameter("Text", Localization.GetString("Service_Profile_Retrieve")).Run("GenericServiceRequestState"));
						}
					}
				}
			}
			
			// These initializations run after every request above has been waited on or skipped.
			ApplicationContextProxy.Nicol.Initialize();

			ApplicationContextProxy.PromotionsManager.Initialize(ApplicationContextProxy.StaticDatabaseLocator);

			ArtManager.Initialize();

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
			// No condition is checked, so this always returns the parent path.
			target.SetPath(false, Presentation.StatesGuid, "..");
			yield return status.SetReturn(target);

			yield return status.SetBreak();
		}
	}
}
