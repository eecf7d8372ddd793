/*
 * Runs one PvP event encounter with two guest accounts. The primary account builds and assigns a
 * full deck for the encounter; then the secondary account logs in, does the same and requests a
 * match. If a match comes back, it plays the encounter against the matched account. The primary
 * account is logged in again at the end, and also when the secondary account has no suitable
 * planeswalker. The static coroutines are started through the CoroutineHelper singleton because
 * they have no component of their own to call StartCoroutine on.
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
    public class TestPvpEvent : MonoBehaviour
    {
        public static IEnumerator TestEventEncounter(GameEvent gameEvent, Encounter encounter)
        {
            // This identifier and user2 are used only in the error message when no match is found.
            var user1 = ApplicationContextProxy.UserProfile.Identifier;

            /////////////////////////
            // Randomize user1 deck
            /////////////////////////
            TestContext.Log("Generate deck for encounter : " + encounter.Data.Name);
            var planeswalker = TestEvents.FindValidPlaneswalker(gameEvent, encounter);

            if (planeswalker == null)
            {
                // With no valid planeswalker the primary account is still logged in, so there is
                // nothing to revert.
                yield break;
            }

            // The generated cards go into the planeswalker's first custom deck, which must exist,
            // and the assertion then expects it to hold exactly kMaxCardsInDeck cards.
            var deck = planeswalker.CustomDecks[0];
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestEvents.CreateDeckForEncounter(encounter, deck));
            IntegrationTest.Assert(deck.Cards.Count == MTGPQ.Constants.kMaxCardsInDeck, "deck.Cards.Count == Constants.kMaxCardsInDeck");

            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestEvents.AssignDeckToEncounter(gameEvent, encounter, deck));

            ////////////////////////
            // Randomize user2 deck
            ////////////////////////
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestLoginAsGuest.LogAsGuest(true));

            var user2 = ApplicationContextProxy.UserProfile.Identifier;
            TestContext.Log("[Second account] Generate deck for encounter : " + encounter.Data.Name);
            var secondaryPlaneswalker = TestEvents.FindValidPlaneswalker(gameEvent, encounter);

            if (secondaryPlaneswalker == null)
            {
                //Revert account
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestLoginAsGuest.LogAsGuest(false));
                yield break;
            }

            var secondaryDeck = secondaryPlaneswalker.CustomDecks[0];
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestEvents.CreateDeckForEncounter(encounter, secondaryDeck));
            IntegrationTest.Assert(secondaryDeck.Cards.Count == MTGPQ.Constants.kMaxCardsInDeck, "deck.Cards.Count == Constants.kMaxCardsInDeck");

            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestEvents.AssignDeckToEncounter(gameEvent, encounter, secondaryDeck));

            ///////////////////
            // Matchmaking
            //////////////////
            var matchmake = Matchmake(gameEvent, encounter);
            while (matchmake.MoveNext())
            {
                yield return null;
            }

            if (matchmake.Current != null)
            {
                // The opponent is passed as the matched leaderboard entry's account id, converted
                // to a string.
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestEvents.TestEncounter(encounter, gameEvent, secondaryDeck, matchmake.Current.LeaderboardEntry.AccountId.ToString()));
            }
            else
            {
                Debug.LogError("Could not find a match for : " + gameEvent.Name + " " + encounter.Data.Name + " user 1 : " + user1 + " user 2 : " + user2);
            }

            //Revert account
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(TestLoginAsGuest.LogAsGuest(false));
        }

        /// <summary>
        /// Yields null while the GetMatch request is pending and yields the match payload as its
        /// last element. The caller reads Current after MoveNext returns false and treats null as
        /// no match. A payload of any other non-null type makes the direct cast throw.
        /// </summary>
        public static IEnumerator<ServiceResponseEventMatch> Matchmake(GameEvent gameEvent, Encounter encounter)
        {
            // We fetch the match
            var request = EventService.GetMatch(gameEvent.Id, encounter.Id);

            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Match not found : " + gameEvent.Name + " " + encounter.Data.Name);
            var match = (ServiceResponseEventMatch) ((MTGPQ.Service.ServiceRequestStatus) request.Current).Payload;
            yield return match;
        }
    }
}
