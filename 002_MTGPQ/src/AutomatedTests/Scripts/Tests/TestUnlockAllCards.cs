/*
 * Asks the backend to unlock every card for the logged-in account, then reloads the profile so the
 * local copy is fetched after the change; both requests must succeed. Other tests can start the
 * static coroutine, while Start runs it as a standalone test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestUnlockAllCards : MonoBehaviour
    {
        private IEnumerator Start()
        {
            yield return StartCoroutine(UnlockAllCards());

            IntegrationTest.Pass();
        }

        public static IEnumerator UnlockAllCards()
        {
            var request = ProfileService.UnlockAllCards();
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");

            // The reload starts only after the unlock request has finished.
            var requestProfile = ProfileService.LoadProfile();
            while (requestProfile.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(requestProfile.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");
        }
    }
}
