/*
 * Claims the daily reward through the profile service, stepping the request one frame at a time,
 * and passes only if the final status is success.
 */
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestClaimDailyReward : MonoBehaviour
    {

        private IEnumerator Start()
        {
            var request = ProfileService.ClaimDailyReward();
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            IntegrationTest.Pass();
        }
    }
}
