/*
 * Drives one story encounter on the second plane through start and abandon against the backend,
 * then reloads the profile and checks the current planeswalker's HP. Each service call is an
 * enumerator stepped by hand, yielding one frame per step. The next call begins only after the
 * previous one has finished and its final status has been asserted as success.
 */
using MTGPQ.Model;
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestAbandonSecondEncounter : MonoBehaviour
    {
        private IEnumerator Start()
        {
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            // Indexing planes[1] below needs at least two planes.
            IntegrationTest.Assert(planes.Count > 1);

            var plane = planes[1];
            List<Encounter> encounters = plane.GetEncounters();

            Encounter encounter = encounters[0];
            encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
            encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;

            // Taken before the encounter starts, so it is a tenth of the pre-encounter HP,
            // rounded: 250 HP predicts 25.
            int predictedHP = Mathf.RoundToInt(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp * 0.1f);

            var encounterRequest = GameService.StartEncounter(encounter);
            while (encounterRequest.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(encounterRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            var abondRequest = GameService.AbandonStoryEncounter(0);
            while (abondRequest.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(abondRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            var profileRequest = ProfileService.LoadProfile();
            while (profileRequest.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(profileRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            // Compared against the profile just reloaded, not against the HP read before the
            // encounter.
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp == predictedHP, $"{ApplicationContextProxy.UserProfile.CurrentPlaneswalker.CurrentHp} != {predictedHP}");
            IntegrationTest.Pass();
        }
    }
}
