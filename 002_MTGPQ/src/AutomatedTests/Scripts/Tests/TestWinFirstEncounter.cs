/*
 * Wins the first encounter of the second plane with all objectives. It then checks soft and hard
 * currency against amounts predicted from each objective's rewards in the encounter database.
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
    public class TestWinFirstEncounter : MonoBehaviour
    {
        IEnumerator Start()
        {
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            IntegrationTest.Assert(planes.Count > 0);

            List<Encounter> encounters = planes[1].GetEncounters();
            var encounter = encounters[0];
            encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
            encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
            // The balances are captured before StartEncounter, and the loop below adds the
            // predicted rewards onto these copies.
            int softCurrency = ApplicationContextProxy.UserProfile.Currency.Soft;
            int hardCurrency = ApplicationContextProxy.UserProfile.Currency.Hard;

            var request = GameService.StartEncounter(encounter);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            request = GameService.EndEncounter(encounter, ApplicationContextProxy.UserProfile.CurrentPlaneswalker, encounter.GetObjectives(), true);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            foreach (var objective in encounter.GetObjectives())
            {
                // Each objective's RewardRef is looked up in the encounter database. Soft and hard
                // currency rewards are summed, and rewards of any other type are ignored.
                var encounterRewardsData = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>().GetEncounterReward(objective.RewardRef);
                foreach (var rewardData in encounterRewardsData.Rewards)
                {
                    if (rewardData.RewardType == RewardType.CurrencySoft)
                    {
                        // For example, 100 soft before with objectives paying 20 and 30 soft gives
                        // an expected 150. An entry has one RewardType, so it matches at most one
                        // of the two checks.
                        softCurrency += rewardData.Amount;
                    }

                    if (rewardData.RewardType == RewardType.CurrencyHard)
                    {
                        hardCurrency += rewardData.Amount;
                    }
                }
            }

            // The balances after EndEncounter must match the predictions exactly, so currency
            // granted outside the objectives' reward entries would make these assertions fail.
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.Currency.Soft == softCurrency,
                string.Format("{0} == {1}", ApplicationContextProxy.UserProfile.Currency.Soft, softCurrency));
            IntegrationTest.Assert(ApplicationContextProxy.UserProfile.Currency.Hard == hardCurrency,
                string.Format("{0} == {1}", ApplicationContextProxy.UserProfile.Currency.Hard, hardCurrency));

            IntegrationTest.Pass();
        }
    }
}
