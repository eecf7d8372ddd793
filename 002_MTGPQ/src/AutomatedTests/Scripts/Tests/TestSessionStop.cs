/*
 * Starts the first encounter of the second plane and, without ending it, logs in again with the
 * primary guest account. It then checks that the same account comes back and that the current
 * planeswalker's HP is a tenth of its earlier value.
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
    public class TestSessionStop : MonoBehaviour
    {
        IEnumerator Start()
        {
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            IntegrationTest.Assert(planes.Count > 0);

            // Computed before the encounter starts. Mathf.RoundToInt rounds halves to even, so 120
            // HP predicts 12, and 35 HP gives 3.5, which rounds to 4.
            var predictedHP = Mathf.RoundToInt(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp * 0.1f);
            var oldAccountId = ApplicationContextProxy.UserProfile.Identifier;
            var encounters = planes[1].GetEncounters();
            var encounter = encounters[0];
            encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
            encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
            var request = GameService.StartEncounter(encounter);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");
            
            // The re-login takes the place of ending the encounter; no EndEncounter call is made.
            yield return StartCoroutine(TestLoginAsGuest.LogAsGuest());
            IntegrationTest.Assert(oldAccountId == ApplicationContextProxy.UserProfile.Identifier, "oldAccountId == ApplicationContextProxy.UserProfile.Identifier");
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp == predictedHP, 
                string.Format("{0} != {1}", ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp, predictedHP));

            IntegrationTest.Pass();
        }
    }
}
