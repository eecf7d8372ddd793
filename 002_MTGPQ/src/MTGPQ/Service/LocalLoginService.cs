/*
 * Completes every login step locally, without contacting a backend. Each coroutine finishes in one
 * step and yields success. The guest and Facebook logins write fixed "0" strings into the shared
 * user profile and log a successful login to Mixpanel. Migrate fills the Facebook information the
 * same way but logs nothing. RequestGuestId and GenerateToken only report success.
 */
using System.Collections.Generic;

namespace MTGPQ.Service
{
    public class LocalLoginService : LoginServiceBase
    {
        #region Implemented from ILoginService members

        override public IEnumerator<IServiceRequestStatus> RequestGuestId ()
        {
            yield return ServiceRequestStatus.Success;
        }

        override public IEnumerator<IServiceRequestStatus> LoginGuest (string id, string password)
        {
            // Both the account id and the token are the literal "0", and no keychain or backend
            // credentials are read.
            ApplicationContextProxy.UserProfile.InitAsGuestUser("0", "0");
            SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Guest", true);
            yield return ServiceRequestStatus.Success;
        }

        override public IEnumerator<IServiceRequestStatus> LoginFacebook ()
        {
            ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation("0", "0");
            SingletonBehaviour<MixpanelManager>.Instance.TrackLogin("Facebook", true);
            yield return ServiceRequestStatus.Success;
        }

        override public IEnumerator<IServiceRequestStatus> Migrate ()
        {
            // Migrate has no analytics call, unlike the two login methods above.
            ApplicationContextProxy.UserProfile.CompleteFacebookUserInformation("0", "0");
            yield return ServiceRequestStatus.Success;
        }

        override public IEnumerator<IServiceRequestStatus> GenerateToken ()
        {
            yield return ServiceRequestStatus.Success;
        }

        #endregion
    }
}
