/*
 * Requests a new guest identifier and password from LoginService and asserts that the backend
 * returned them. It stores them in the scene's TestContext, either as the main account or, when
 * the flag is set, as the secondary account. GenerateCredential is static so that other tests can
 * chain it before logging in. Start runs it with the inspector setting and then passes.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;
using ServiceResponseGenerateCredential = MTGPQ.Service.ServiceResponseGenerateCredential;

namespace AutomatedTests.Scripts.Tests
{
    public class TestGenerateCredential : MonoBehaviour
    {
        /// <summary>
        /// Set in the Unity inspector; true sends the new credentials to the Secondary fields
        /// instead of the main ones.
        /// </summary>
        [SerializeField]
        private bool _useSecondaryAccount;
        
        private IEnumerator Start()
        {
            yield return StartCoroutine(GenerateCredential(_useSecondaryAccount));

            IntegrationTest.Pass();
        }

        public static IEnumerator GenerateCredential(bool useSecondaryAccount = false)
        {
            IEnumerator<IServiceRequestStatus> request = LoginService.RequestGuestId();
            while (request.MoveNext())
            {
                yield return null;
            }
            
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            object payload = ((ServiceRequestStatus)request.Current).Payload;
            ServiceResponseGenerateCredential credential = payload as ServiceResponseGenerateCredential;
            IntegrationTest.Assert(credential != null, "credential != null");
        
            // Results are written to the scene's TestContext so that later login steps can read
            // them.
            TestContext context = FindObjectOfType<TestContext>();
            if (useSecondaryAccount)
            {
                context.SecondaryGuestId = credential.Identifier;
                context.SecondaryPassword = credential.Password;
            }
            else
            {
                context.GuestId = credential.Identifier;
                context.Password = credential.Password;
            }

            // These checks read the main GuestId and Password, whichever account was just filled.
            IntegrationTest.Assert(!string.IsNullOrEmpty(context.GuestId), "!string.IsNullOrEmpty(guestID)");
            IntegrationTest.Assert(!string.IsNullOrEmpty(context.Password), "!string.IsNullOrEmpty(guestPassword)");
        }
    }
}
