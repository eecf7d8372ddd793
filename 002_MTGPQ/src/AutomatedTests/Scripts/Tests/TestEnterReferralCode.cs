/*
 * Tests referral codes with two guest accounts. It first remembers the current guest's
 * credentials, then creates and logs in a fresh guest to read that guest's referral code. It then
 * logs back in as the first guest and submits the code. The test passes only if the backend
 * accepts the code and reports at least one added reward item.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestEnterReferralCode : MonoBehaviour
    {
        private IEnumerator Start()
        {
            TestContext context = FindObjectOfType<TestContext>();
            
            // Saved here because GenerateCredential overwrites the context's GuestId and Password
            // with the new account.
            string firstAccountId = context.GuestId;
            string firstAccountPassword = context.Password;

            yield return null;
            
            yield return StartCoroutine(TestGenerateCredential.GenerateCredential());
            yield return StartCoroutine(TestLoginAsGuest.LogAsGuest());
            
            string referralCode = ApplicationContextProxy.UserProfile.ReferralCode;
            IntegrationTest.Assert(!string.IsNullOrEmpty(referralCode), "!string.IsNullOrEmpty(referralCode)");

            // Restoring these makes the next LogAsGuest sign in as the first account, so the code
            // is redeemed by a different player than its owner.
            context.GuestId = firstAccountId;
            context.Password = firstAccountPassword;
            yield return StartCoroutine(TestLoginAsGuest.LogAsGuest());
            
            // Accept code
            IEnumerator<IServiceRequestStatus> request = ProfileService.ValidateReferralCode(referralCode);
            // Drives the service enumerator by hand, one step per frame, until it finishes;
            // Current then holds the final request status.
            while (request.MoveNext())
            {
                yield return null;
            }
            
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            ServiceRequestStatus serviceCodeRequestStatus = (ServiceRequestStatus)request.Current;
            ServiceResponseReferralCodeValidation serviceResponse = (ServiceResponseReferralCodeValidation) serviceCodeRequestStatus.Payload;
            IntegrationTest.Assert(serviceResponse.AddedRewards != null, "serviceResponse.AddedRewards != null");
            IntegrationTest.Assert(serviceResponse.AddedRewards.AddedItems.Count > 0, "serviceResponse.AddedRewards.AddedItems.Count > 0");
            
            IntegrationTest.Pass();
        }

    }
}
