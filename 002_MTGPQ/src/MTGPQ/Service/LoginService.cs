/*
 * Wraps backend login and credential calls as enumerators that report a request status while the
 * call's promise is pending. Each method starts with an Active status and registers fulfilled and
 * failed callbacks that replace it. It yields the Active status while waiting, then yields the
 * settled status once more. The guest and Facebook login methods also fill the shared user profile
 * and ProfileService state and send Mixpanel events before they report success. Callers must keep
 * advancing the enumerator, because the status changes only when a promise callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.FabricCrashlytics;
using Solmevio.Utils;

namespace MTGPQ.Service
{
	public static class LoginService
	{
		/// <summary>
		/// On success the status carries the payload, so the caller reads the generated credentials
		/// from it; no shared state is changed here.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> RequestGuestId()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.GenerateCredentials(string.Empty);
			promise.AddFulfilled((payload) => {
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			
			// The loop ends once a callback replaces the Active status, and the final yield hands
			// the settled status to the caller. If the promise settled before this point, only
			// that final yield happens.
			while (status.IsActive)
				yield return status;
			yield return status;
		}
		
		/// <summary>
		/// Logs in as a guest and, on success, sets up the user profile, profile data, tutorials,
		/// models and analytics. It reports plain Success without the payload, unlike
		/// RequestGuestId.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> LoginGuest(string id, string password)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.PlayerInitGuest(id, password);
			RenrenorCodeProfiler profiler = new RenrenorCodeProfiler();
			promise.AddFulfilled((payload) => {
				var account_info = payload.Account;
				// A fulfilled request with no Account is turned into an error, and none of the
				// profile setup below runs.
				if (account_info == null)
				{
					string error_message = "Request for Account info was [null], this may indicate that a game service is not running.";
					Debug.LogError(error_message);
					status = ServiceRequestStatus.CreateError(error_message);
				}else{
					// The profile's credentials and identifier are set first. ProfileService then
					// stores the profile, inventory and tutorial info before InitTutorials and
					// RebuildModels run.
					ApplicationContextProxy.UserProfile.InitAsGuestUser(account_info.Account_id.ToString(), account_info.Token);
					ApplicationContextProxy.UserProfile.Identifier = account_info.Identifier;
					ProfileService.SetProfile(payload.Profile);
					ProfileService.SetInventory(payload.Inventory);
					ProfileService.SetTutorialInfo(payload.Profile);
					CrashlyticsBridge.SetupPlayerName(payload.Profile.Account_id.ToString());
					ApplicationContextProxy.UserProfile.InitTutorials();

					// The Tester flag is copied into the last argument of RebuildModels.
					bool isTester = false;
					if (ApplicationContextProxy.UserProfile.Tester)
					{
						isTester = true;
					}
					ApplicationContextProxy.UserProfile.RebuildModels(true, false, true, isTester);
					// Is_new selects a first-launch or a launch event, and a successful login
					// event is tracked in either case.
					if (account_info.Is_new)
					{
						MixpanelManager.Instance.TrackFirstLaunch();
					}
					else
					{
						MixpanelManager.Instance.TrackLaunch();
					}

					MixpanelManager.Instance.TrackLogin("Guest", true, ApplicationContextProxy.UserProfile.Tester, ApplicationContextProxy.VersionModel.GetAppsig());
					status = ServiceRequestStatus.Success;
				}
			});
			// A failed request still records a failed "Guest" login event before the error is
			// reported.
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				MixpanelManager.Instance.TrackLogin("Guest", false, ApplicationContextProxy.UserProfile.Tester, ApplicationContextProxy.VersionModel.GetAppsig());
				status = ServiceRequestStatus.CreateError(reason);
			});
			while (status.IsActive)
				yield return status;
			yield return status;
		}

		/// <summary>
		/// Follows the same pattern as RequestGuestId but calls FakeInitGuest. It changes no
		/// profile state and returns the payload in the status.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> FakeLoginGuest(string id, string password)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.FakeInitGuest(id, password);
			promise.AddFulfilled((payload) => {
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			while (status.IsActive)
				yield return status;
			yield return status;
		}


		/// <summary>
		/// Sends the Facebook id and token already stored on the user profile. RebuildModels gets
		/// false for its last two arguments here, and the success status carries the payload.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> LoginFacebook()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.PlayerInitFacebook(ApplicationContextProxy.UserProfile.FbId, ApplicationContextProxy.UserProfile.FbToken);
			promise.AddFulfilled((payload) => {
				var account_info = payload.Account;
				ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation(account_info.Account_id.ToString(), account_info.Token);
				ApplicationContextProxy.UserProfile.Identifier = account_info.Identifier;
				ProfileService.SetProfile(payload.Profile);
				ProfileService.SetInventory(payload.Inventory);
				ProfileService.SetTutorialInfo(payload.Profile);
				ApplicationContextProxy.UserProfile.InitTutorials();
				ApplicationContextProxy.UserProfile.RebuildModels(true, false, false, false);
				if (account_info.Is_new)
				{
					MixpanelManager.Instance.TrackFirstLaunch();
				}
				else
				{
					MixpanelManager.Instance.TrackLaunch();
				}

				MixpanelManager.Instance.TrackLogin("Facebook", true, ApplicationContextProxy.UserProfile.Tester, ApplicationContextProxy.VersionModel.GetAppsig());
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				MixpanelManager.Instance.TrackLogin("Facebook", false, ApplicationContextProxy.UserProfile.Tester, ApplicationContextProxy.VersionModel.GetAppsig());
				// The error also passes the "Login_Facebook_Error" value along with the reason.
				status = ServiceRequestStatus.CreateError(reason, "Login_Facebook_Error");
			});

			while (status.IsActive)
				yield return status;
			yield return status;
		}


		/// <summary>
		/// On success the profile is marked as a Facebook user with its current ProfileId and
		/// Token; nothing is read from the payload.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> Migrate()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.PlayerMigrate(ApplicationContextProxy.UserProfile.FbId, ApplicationContextProxy.UserProfile.FbToken);
			promise.AddFulfilled((payload) => {
				ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation(ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Token);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			
			while (status.IsActive)
				yield return status;
			yield return status;
		}

		/// <summary>
		/// Chooses the request by HasFacebook: the profile's Facebook credentials, or else the
		/// guest id and password read from the keychain. On success ReInitToken stores the new
		/// token on the captured profile.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> GenerateToken()
		{
			var profile = ApplicationContextProxy.UserProfile;

			ServiceRequestStatus status = ServiceRequestStatus.Active;
			// Declared before the branch so that both token requests assign the same promise
			// variable.
			Lorrorio.Unity.AssetBundleManager.Promises.GenericPromise<ServerAccount, ServiceRequestError> promise;
			if (profile.HasFacebook)
			{
				promise = ApplicationContextProxy.Backend.GenerateTokenFb(profile.FbId, profile.FbToken);
			}
			else
			{
				string guestId;
				string guestPassword;
				KeyChainBinding.GetKeyChainData(out guestId, out guestPassword, null);
				promise = ApplicationContextProxy.Backend.GenerateTokenGuest(guestId, guestPassword);
			}
			promise.AddFulfilled((payload) => {
				profile.ReInitToken(payload.Token);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed((reason) => {
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
				yield return status;
			yield return status;
		}
	}
}
