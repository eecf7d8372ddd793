/*
 * Tries to set a player name the backend is expected to refuse, and passes only if the request
 * ends in an error whose status code is 406.
 */
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestBlacklistedUsername : MonoBehaviour
    {
        private IEnumerator Start()
        {
            var request = ProfileService.SetPlayerName("FuckingShit");
            while (request.MoveNext())
            {
                yield return null;
            }

            // Both checks read the last status the stepped request produced.
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Error, "request.Status.State == ServiceRequestStatusState.Error");
            IntegrationTest.Assert(request.Current.Error.StatusCode == 406, "request.Error.StatusCode == 406");
            IntegrationTest.Pass();
        }
    }
}
