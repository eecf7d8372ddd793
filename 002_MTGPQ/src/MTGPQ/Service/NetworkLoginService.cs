/*
 * Performs each login step against the game backend. Every method starts a backend ServiceRequest
 * and pumps it with MoveNext, yielding the request's status on each step so the caller's coroutine
 * can wait across frames. Only after the request completes does it inspect HasSucceeded. On
 * success the payload is applied to the shared UserProfile and to the NetworkProfileService, and a
 * final success or error status is yielded. The guest and Facebook logins follow the same apply
 * sequence, and GenerateToken picks its credentials from whether the profile is linked to
 * Facebook.
 */
using System.Collections.Generic;

using MTGPQ.Model;
using MTGPQ.Service.Generic;
using UnityEngine;

namespace MTGPQ.Service
{
    public class NetworkLoginService : LoginServiceBase
    {
        #region Implemented from ILoginService members

        override public IEnumerator<IServiceRequestStatus> RequestGuestId ()
        {
            // The device's unique identifier is the only input sent to request guest credentials.
            ServiceRequest<ServiceResponseGenerateCredential> request = ApplicationContextProxy.Backend.GenerateCredentials(SystemInfo.deviceUniqueIdentifier);
            // Each MoveNext advances the backend request, and its current status is passed upward;
            // the outcome is read only once the loop ends.
            while (request.MoveNext ())
            {
                yield return request.Status;
            }

            if (request.HasSucceeded)
            {
                // The generated credentials reach the caller only as the payload of this status,
                // and this service stores none of them.
                ServiceRequestStatus status = ServiceRequestStatus.CreateSuccess(request.Payload);
                yield return status;
            }
            else
            {
                yield return ServiceRequestStatus.CreateError(request.Error);
            }
        }

        override public IEnumerator<IServiceRequestStatus> LoginGuest (string id, string password)
        {
            ServiceRequest<ServiceResponseInit> request = ApplicationContextProxy.Backend.PlayerInitGuest(id, password);
            while (request.MoveNext ())
            {
                yield return request.Status;
            }

            if (request.HasSucceeded)
            {
                ServerAccount account = request.Payload.Account;
                // The backend reported success but returned no account, so this is treated as a
                // failed login and a failed attempt is logged.
                if (account == null)
                {
                    string message = "Request for Account info was [null], this may indicate that a game service is not running.";
                    SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Guest", false);
                    yield return ServiceRequestStatus.CreateError(message);
                }
                else
                {
                    // The account id is converted to a string and kept with the token. Profile,
                    // inventory and tutorial info are applied next, and RebuildModels(true) runs
                    // last, once all payload data is in place.
                    ApplicationContextProxy.UserProfile.InitAsGuestUser(account.Account_id.ToString(), account.Token);
                    // The profile service is fetched as the concrete NetworkProfileService type,
                    // because its setters take the raw payload objects.
                    NetworkProfileService profileService = ApplicationContextProxy.ServiceLocator.Get<NetworkProfileService>();
                    
                    ApplicationContextProxy.UserProfile.Identifier = account.Identifier;
                    profileService.SetProfile(request.Payload.Profile);
                    profileService.SetInventory(request.Payload.Inventory);
                    
                    profileService.SetTutorialInfo(request.Payload.Profile);
                    ApplicationContextProxy.UserProfile.InitTutorials();
                    
                    ApplicationContextProxy.UserProfile.RebuildModels(true);
                    
                    // Is_new selects which launch event is sent: first launch for a newly created
                    // account, a regular launch otherwise.
                    if (account.Is_new)
                    {
                        SingletonBehaviour<MixpanelManager>.Instance.TrackFirstLaunch();
                    }
                    else
                    {
                        SingletonBehaviour<MixpanelManager>.Instance.TrackLaunch ();
                    }

                    // The successful login is logged only after the profile and models have been
                    // rebuilt.
                    SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Guest", true);
                    yield return ServiceRequestStatus.Success;
                }
            }
            else
            {
                // On a backend failure, a failed login is logged and the request's error is
                // forwarded unchanged.
                SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Guest", false);
                yield return ServiceRequestStatus.CreateError(request.Error);
            }
        }

        override public IEnumerator<IServiceRequestStatus> LoginFacebook ()
        {
            // The Facebook id and token must already be stored in the user profile before this
            // runs, since they are read from there.
            ServiceRequest<ServiceResponseInit> request = ApplicationContextProxy.Backend.PlayerInitFacebook(ApplicationContextProxy.UserProfile.FBId,  ApplicationContextProxy.UserProfile.FBToken);
            while (request.MoveNext ())
            {
                yield return request.Status;
            }

            if (request.HasSucceeded)
            {
                ServerAccount account = request.Payload.Account;
                if (account == null)
                {
                    SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Facebook", false);
                    // This returns the fixed key "Login_Facebook_Error" instead of a message, and
                    // yield break ends the coroutine so none of the profile updates below run.
                    yield return ServiceRequestStatus.CreateError("Login_Facebook_Error");
                    yield break;
                }
                // CompleteFacebookUserInformation is used where the guest path calls
                // InitAsGuestUser; the remaining steps match the guest login.
                ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation(account.Account_id.ToString(), account.Token);
                
                NetworkProfileService profileService = ApplicationContextProxy.ServiceLocator.Get<NetworkProfileService>();
                ApplicationContextProxy.UserProfile.Identifier = account.Identifier;
                profileService.SetProfile(request.Payload.Profile);
                profileService.SetInventory(request.Payload.Inventory);
                
                profileService.SetTutorialInfo(request.Payload.Profile);                
                ApplicationContextProxy.UserProfile.InitTutorials();
                
                ApplicationContextProxy.UserProfile.RebuildModels(true);
                
                if (account.Is_new)
                {
                    SingletonBehaviour<MixpanelManager>.Instance.TrackFirstLaunch();                       
                }
                else
                {
                    SingletonBehaviour<MixpanelManager>.Instance.TrackLaunch ();
                }
                
                SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Facebook", true);
                yield return ServiceRequestStatus.Success;
            }
            else
            {
                SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Facebook", false);
                // The error carries both the backend's error and the "Login_Facebook_Error" key.
                yield return ServiceRequestStatus.CreateError(request.Error, "Login_Facebook_Error");
            }
        }

        override public IEnumerator<IServiceRequestStatus> Migrate()
        {
            // This request is non-generic, so only its success flag and status are read, never a
            // payload.
            ServiceRequest request = ApplicationContextProxy.Backend.PlayerMigrate(ApplicationContextProxy.UserProfile.FBId, ApplicationContextProxy.UserProfile.FBToken);
            while (request.MoveNext ())
            {
                yield return request.Status;
            }
            
            if (request.HasSucceeded)
            {
                // The profile's existing ProfileId and Token are passed back in, so the account id
                // and token stay the same while the Facebook information is completed.
                ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation(ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Token);
            }
            
            // For both outcomes the caller receives the request's own final status rather than a
            // newly built one.
            yield return request.Status;
        }

        /// <summary>
        /// Verify that the game is active, but the login token that controls backend communication is 
        /// possibly outdated.  Attempt to login and update the token in the game model to reflect 
        /// the newly generated token.
        /// </summary>
        override public IEnumerator<IServiceRequestStatus> GenerateToken ()
        {
            UserProfile userProfile = ApplicationContextProxy.UserProfile;
            ServiceRequest<ServerAccount> request;
            if (userProfile.HasFacebook)
            {
                request = ApplicationContextProxy.Backend.GenerateTokenFB(userProfile.FBId, userProfile.FBToken);
            }
            else
            {
                string guestID;
                string guestPassword;
                
                // The guest id and password come from KeyChainBinding through out parameters, not
                // from the profile.
                KeyChainBinding.GetKeyChainData(out guestID, out guestPassword);
                request = ApplicationContextProxy.Backend.GenerateTokenGuest(guestID, guestPassword);
            }

            while (request.MoveNext ())
            {
                yield return request.Status;
            }

            if (request.HasSucceeded)
            {
                // Only the token is replaced; the profile, inventory and models are left as they
                // are.
                userProfile.ReInitToken(request.Payload.Token);
                yield return ServiceRequestStatus.Success;
            }
            else
            {
                // On failure the request's status is returned as is, so its error reaches the
                // caller unchanged.
                yield return request.Status;
            }
        }
        #endregion
    }
}
