/*
 * Plays the first encounter of the second plane as a loss. It then checks that the player's soft
 * currency grew by exactly the soft-currency reward that the encounter lists for a loss.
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
    public class TestLoseFirstEncounter : MonoBehaviour
    {
        IEnumerator Start()
        {
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            IntegrationTest.Assert(planes.Count > 0);

            var encounters = planes[1].GetEncounters();
            var encounter = encounters[0];
            encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
            encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
            // The snapshot is taken before StartEncounter, so currency changes from both requests
            // fall inside the comparison.
            var softCurrencyBefore = ApplicationContextProxy.UserProfile.Currency.Soft;

            var request = GameService.StartEncounter(encounter);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            // The empty objective list and false report the encounter as lost with no objectives
            // met.
            request = GameService.EndEncounter(encounter, ApplicationContextProxy.UserProfile.CurrentPlaneswalker, new List<EncounterObjective>(), false);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            var currencyReward = encounter.RewardsOnLost.Find(r => r.RewardType == RewardType.CurrencySoft);
            // For example, 100 soft currency before and a loss reward of 25 give an expected
            // balance of 125; only the first soft-currency entry found in RewardsOnLost is
            // counted.
            var predictedCurrency = currencyReward.Amount + softCurrencyBefore;
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.Currency.Soft == predictedCurrency);

            IntegrationTest.Pass();
        }
    }
}
