/*
 * Swaps the first card of the current deck for TestContext's tutorial test card and saves the
 * deck. It then reloads the profile from the backend and checks that the reloaded current deck
 * contains that card.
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
    public class TestModifyDeck : MonoBehaviour
    {
        IEnumerator Start()
        {
            var deck = ApplicationContextProxy.UserProfile.CurrentDeck;
            IntegrationTest.Assert(deck != null, "deck != null");

            var context = FindObjectOfType<TestContext>();
            // Requires the deck to hold at least one card, because index 0 is read.
            deck.RemoveCard(deck.Cards[0]);
            deck.AddCard(context.CardToTestInTutorial);

            var request = ProfileService.SaveDeck(deck.GetPlaneswalker(), deck);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            var profileRequest = ProfileService.LoadProfile();
            while (profileRequest.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(profileRequest.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            // CurrentDeck is fetched again after LoadProfile instead of reusing the deck variable,
            // so the check runs on whatever the reload left in the profile.
            var collectionDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
            var hasTutoCard = collectionDeck.ContainsCard(context.CardToTestInTutorial, false);

            IntegrationTest.Assert(hasTutoCard, "hasTutoCard");
            IntegrationTest.Pass();
        }
    }
}
