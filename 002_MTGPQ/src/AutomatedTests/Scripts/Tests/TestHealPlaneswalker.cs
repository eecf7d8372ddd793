/*
 * Asks the backend to regenerate the current planeswalker, steps the request one frame at a time,
 * and then checks that the profile's CurrentHp for that planeswalker equals its MaxHp before
 * passing.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestHealPlaneswalker : MonoBehaviour
    {
        private IEnumerator Start()
        {
            IEnumerator<IServiceRequestStatus> request = ProfileService.RegeneratePlaneswalker(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.Id);
            while (request.MoveNext())
            {
                yield return null;
            }
            
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp == ApplicationContextProxy.UserProfile.CurrentPlaneswalker.MaxHp);
            
            IntegrationTest.Pass();
        }
    }
}
