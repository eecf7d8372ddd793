/*
 * Wins every uncompleted story encounter from the second plane onward. Each one is started and
 * then ended as won with all objectives, and both requests are asserted. The first plane is left
 * to TestTutorial, which plays its encounters. When TestContext marks a light scenario, the test
 * passes at once without contacting the backend.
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
    public class TestWinAllStoryMode : MonoBehaviour
    {
        IEnumerator Start()
        {
            var testContext = FindObjectOfType<TestContext>();
            if (testContext.IsLightScenario)
            {
                //Skip assertion
                IntegrationTest.Pass();
                // yield break ends the coroutine right after Pass, so none of the encounter loop
                // runs.
                yield break;
            }
            
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            // j starts at 1, so planes[0] is never visited, and with one plane or none the loop
            // body does not run.
            for (int j = 1; j < planes.Count; j++)
            {
                var encounters = planes[j].GetEncounters();
                foreach (var encounter in encounters)
                {
                    // Completed encounters are skipped, so a rerun on the same account only plays
                    // the encounters that are left.
                    if (!encounter.Completed)
                    {
                        encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
                        encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
                        var request = GameService.StartEncounter(encounter);
                        while (request.MoveNext())
                        {
                            yield return null;
                        }

                        IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");

                        var stopRequest = GameService.EndEncounter(encounter, ApplicationContextProxy.UserProfile.CurrentPlaneswalker, encounter.GetObjectives(), true);
                        while (stopRequest.MoveNext())
                        {
                            yield return null;
                        }

                        IntegrationTest.Assert(stopRequest.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");
                    }
                }
            }

            IntegrationTest.Pass();
        }
    }
}
