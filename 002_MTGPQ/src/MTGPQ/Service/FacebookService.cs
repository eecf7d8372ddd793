/*
 * Drives Facebook login and logout and records the result on the user profile. LoginFacebook
 * initializes the SDK if needed. LoginProcess then either asks for read permissions, with
 * OnFacebookLoggedIn handling the reply, or reuses the current access token. All of them share one
 * static status, which the enumerator yields while it is Active.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Lorrorio.FabricCrashlytics;

namespace MTGPQ.Service
{
	public static class FacebookService 
	{
		private static ServiceRequestStatus	_loginStatus;

		public static IEnumerator<IServiceRequestStatus>	LoginFacebook(bool forceLogin = false)
		{
			_loginStatus = ServiceRequestStatus.Active;

			if (FB.IsInitialized == false)
			{
				FB.Init(delegate () 
				{
					if (FB.IsInitialized == true)
					{
						LoginProcess();
					}
					else 
					{
						UnityEngine.Debug.Log("Failed to Initialize the Facebook SDK");
						_loginStatus = ServiceRequestStatus.CreateError("Failed to Initialize the Facebook SDK");
					}
				});
			}
			else
			{
				LoginProcess();
			}

			while (_loginStatus.IsActive)
			{
				yield return _loginStatus;
			}

			// Any non-success outcome, including user cancellation or a specific SDK error, is
			// replaced by the generic Login_Facebook_Error status before the enumerator ends.
			if (_loginStatus.State != ServiceRequestStatusState.Success)
			{
				yield return ServiceRequestStatus.CreateError("Login_Facebook_Error");
				yield break;
			}
			
			yield return _loginStatus;
		}

		private static void	LoginProcess()
		{
			FB.ActivateApp();

			if (FB.IsLoggedIn == false)
			{
				FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, OnFacebookLoggedIn);
			}
			else
			{
				// An existing session skips the permission prompt and initializes the profile from
				// the current token; a missing token clears the stored login info and fails.
				AccessToken crtAccessToken	= AccessToken.CurrentAccessToken;
				if (ApplicationContextProxy.UserProfile != null)
				{
					if (crtAccessToken != null)
					{
						ApplicationContextProxy.UserProfile.InitAsFacebookUser(crtAccessToken.TokenString, crtAccessToken.ExpirationTime, crtAccessToken.UserId);
						_loginStatus = ServiceRequestStatus.Success;
					}
					else 
					{
						ApplicationContextProxy.UserProfile.InvalidateLoginInfo();
						_loginStatus = ServiceRequestStatus.CreateError("Facebook Login Error.");
					}
				}
				else
				{
					UnityEngine.Debug.LogError("LoginFacebook: Invalid UserProfile (null)");
					CrashlyticsBridge.Log("LoginFacebook: Invalid UserProfile (null)");
				}
			}
		}

			

		private static void	OnFacebookLoggedIn(ILoginResult result)
		{
			// The error string is checked before the cancelled flag, so a result with both is
			// reported as an error.
			if (!string.IsNullOrEmpty(result.Error))
			{
				_loginStatus = ServiceRequestStatus.CreateError(result.Error);
			}
			else if (result.Cancelled)
			{
				_loginStatus = ServiceRequestStatus.CreateUserCanceled();
			}
			else
			{
				// Success is set before the token check and is downgraded to an error only if the
				// token is null; with no user profile it stays success and no token is stored.
				_loginStatus = ServiceRequestStatus.Success;

				if (ApplicationContextProxy.UserProfile != null)
				{
					if (result.AccessToken != null)
					{
						ApplicationContextProxy.UserProfile.InitAsFacebookUser(result.AccessToken.TokenString, result.AccessToken.ExpirationTime, result.AccessToken.UserId);
					}
					else
					{
						ApplicationContextProxy.UserProfile.InvalidateLoginInfo();
						_loginStatus = ServiceRequestStatus.CreateError("Facebook token is null");
					}
				}
			}
		}

		public static IEnumerator<IServiceRequestStatus>	LogoutFacebook()
		{
			// Logs out of the SDK, clears the profile's Facebook data and persisted state, and
			// finishes with a single success yield.
			FB.LogOut();
			ApplicationContextProxy.UserProfile.ResetFbInfo();
			ApplicationContextProxy.UserProfile.PersistReset();

			yield return ServiceRequestStatus.Success;
		}
	}
}
