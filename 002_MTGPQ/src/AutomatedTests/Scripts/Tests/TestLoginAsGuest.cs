/*
 * Logs in with guest credentials from TestContext, either the primary or the secondary pair, and
 * then sets auto-login flags on the shared profile. The static LogAsGuest is also started by other
 * tests in this document to switch accounts in the middle of a test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestLoginAsGuest : MonoBehaviour
    {
        /// <summary>
        /// Set in the inspector; it picks the secondary guest credentials when this component runs
        /// as its own test.
        /// </summary>
        [SerializeField] private bool _useSecondaryAccount = false;

        IEnumerator Start()
        {
            yield return StartCoroutine(LogAsGuest(_useSecondaryAccount));
            IntegrationTest.Pass();
        }

        public static IEnumerator LogAsGuest(bool useSecondaryAccount = false)
        {
            var context = FindObjectOfType<TestContext>();
            IEnumerator<IServiceRequestStatus> request;

            if (useSecondaryAccount)
            {
                request = LoginService.LoginGuest(context.SecondaryGuestId, context.SecondaryPassword);
            }
            else
            {
                request = LoginService.LoginGuest(context.GuestId, context.Password);
            }
            
            
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            // These flags are written only after the login assertion, so they apply to whichever
            // account has just logged in.
            ApplicationContextProxy.UserProfile.ValidInfo = true;
            ApplicationContextProxy.UserProfile.GuestAutoLogin = true;
            ApplicationContextProxy.UserProfile.FacebookAutoLogin = false;
        }

    }
}
