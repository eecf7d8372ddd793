/*
 * Sends referral invites until the configured cap is passed. Each of the first
 * rewarded_invite_max_count calls must succeed and raise hard currency, and one extra call must
 * return an Error state.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestReferralInvite : MonoBehaviour
    {
        IEnumerator Start()
        {
            var configDb = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
            var maxInvite = configDb.GetConfigurationValue<int>("rewarded_invite_max_count");

            // For example, a cap of 3 makes four calls: i = 0, 1 and 2 expect success, and i = 3
            // expects Error. A cap of 0 makes a single call that must fail.
            for (int i = 0; i < maxInvite + 1; i++)
            {
                var previousHardCurrency  = ApplicationContextProxy.UserProfile.Currency.Hard;
                var request = ProfileService.ReferralInvite();
                while (request.MoveNext())
                {
                    yield return null;
                }

                if (i < maxInvite)
                {
                    IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

                    var requestStatus = request.Current as MTGPQ.Service.ServiceRequestStatus;
                    var response = requestStatus.Payload as MTGPQ.Service.ServiceResponseReferralInvite;
                    var info = new UserProfileInfo();
                    MTGPQ.Service.NetworkSerializationUtilities.DeserializeProperties(response.Profile.Properties, info);

                    // The new balance is read from the profile properties in the response,
                    // deserialised into a fresh UserProfileInfo. It is compared with the local
                    // profile's hard currency captured before this call.
                    IntegrationTest.Assert(info.Currency.Hard > previousHardCurrency, "info.Currency.Hard > previousHardCurrency");
                }
                else
                {
                    IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Error, "request.Status.State == ServiceRequestStatusState.Error");    
                }
            }
            
            IntegrationTest.Pass();
        }
    }
}
