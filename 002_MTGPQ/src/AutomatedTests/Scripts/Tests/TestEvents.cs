/*
 * Plays through every event created for the test run against the live backend. Start fetches all
 * events and keeps those whose Id is a key of TestContext.TestEvents. It joins each one under the
 * current login, then joins again after LogAsGuest(true), and then logs back in with LogAsGuest().
 * After that it repeatedly plays unlocked encounters until a full pass plays none. For PVE
 * encounters it picks a planeswalker with FindValidPlaneswalker, fills a deck with
 * CreateDeckForEncounter, assigns it with AssignDeckToEncounter, and wins and claims through
 * TestEncounter; other event types go to TestPvpEvent. Light scenarios pass at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestEvents : MonoBehaviour
    {
        /// <summary>
        /// Filled from GetAllEvents with every event the backend returns, not only the ones created
        /// for this run.
        /// </summary>
        private List<GameEvent> _gameEvents;
        private TestContext _testContext;

        private IEnumerator Start()
        {
            _testContext = FindObjectOfType<TestContext>();

            // Light scenarios skip the whole event run and pass immediately.
            if (_testContext.IsLightScenario)
            {
                IntegrationTest.Pass();
                yield break;
            }
            

            // GetAllEvents yields null while its request is pending and yields the event list
            // last; the code reads Current after the loop as that list.
            IEnumerator<List<GameEvent>> getAllEvents = GetAllEvents();
            while(getAllEvents.MoveNext())
            {
                yield return null;
            }

            _gameEvents = getAllEvents.Current;

            foreach (GameEvent gameEvent in _gameEvents)
            {
                // Only events created for this run are played; other events on the server are
                // ignored.
                if (_testContext.TestEvents.ContainsKey(gameEvent.Id))
                {
                    // First join, driven inline frame by frame under the login active when the
                    // test starts.
                    IEnumerator joinEvent = TestJoinEvent.JoinEvent(gameEvent);
                    while (joinEvent.MoveNext())
                    {
                        yield return null;
                    }

                    // Joins the same event again under the LogAsGuest(true) login, then switches
                    // back to the default guest before any encounter is played.
                    yield return CoroutineHelper.Instance.StartCoroutine(TestLoginAsGuest.LogAsGuest(true));
                    yield return CoroutineHelper.Instance.StartCoroutine(TestJoinEvent.JoinEvent(gameEvent));
                    yield return CoroutineHelper.Instance.StartCoroutine(TestLoginAsGuest.LogAsGuest());

                    // Ids of encounters already played in this event, so that later passes never
                    // replay one.
                    List<string> playedEncounterIds = new List<string>();
                    bool hasPlayedEncounter;
                    // Passes repeat as long as the previous pass played something, so encounters
                    // whose Unlocked turns true after earlier fights are reached. Example: if only
                    // A is unlocked at first and B becomes unlocked afterwards, pass one plays A,
                    // pass two plays B, and pass three plays nothing and stops the loop.
                    do
                    {
                        hasPlayedEncounter = false;
                        
                        foreach (Encounter encounter in gameEvent.Encounters)
                        {
                            if (encounter.Unlocked && !playedEncounterIds.Contains(encounter.Id))
                            {
                                // An encounter is skipped when a matching fighting node exists and
                                // reports zero fights left.
                                FightingNode fightingNode = gameEvent.FightingNodes.Find(f => f.Entity.Id == gameEvent.Id);
                                if (fightingNode != null && fightingNode.FightLeft == 0)
                                {
                                    continue;
                                }

                                // Also skipped when the encounter's chapter uses points and has no
                                // fights left. A skipped encounter is not marked played, so it is
                                // checked again on the next pass.
                                Chapter chapter = encounter.GameEvent.Chapters.Find(c => c.Nodes.Contains(encounter.Id));
                                if (chapter != null && chapter.HasPoints && chapter.FightLeft == 0)
                                {
                                    continue;
                                }


                                if (gameEvent.EventType == GameEventType.PVE)
                                {
                                    // Get a planeswalker with matching eligibility
                                    TestContext.Log("Generate deck for encounter : " + encounter.Data.Name);
                                    // Null means no owned planeswalker fits the eligibility rules;
                                    // the encounter is skipped without being marked played.
                                    Planeswalker planeswalker = FindValidPlaneswalker(gameEvent, encounter);
                                    if (planeswalker == null)
                                    {
                                        continue;
                                    }
                                
                                    // start an encounter
                                    Deck deck = planeswalker.CustomDecks[0];
                                    // Create deck from collection with element of legit cards
                                    yield return CoroutineHelper.Instance.StartCoroutine(CreateDeckForEncounter(encounter, deck));
                                    // Auto-fill must produce a full deck of exactly
                                    // kMaxCardsInDeck cards before the deck is assigned.
                                    IntegrationTest.Assert(deck.Cards.Count  == Constants.kMaxCardsInDeck, "deck.Cards.Count == Constants.kMaxCardsInDeck");
                                    yield return StartCoroutine(AssignDeckToEncounter(gameEvent, encounter, deck));

                                    yield return StartCoroutine(TestEncounter(encounter, gameEvent, deck));
                                }
                                else
                                {
                                    yield return StartCoroutine(TestPvpEvent.TestEventEncounter(gameEvent, encounter));
                                }

                                // Reloads the player's event data after each fight, before the
                                // next encounter is examined.
                                IEnumerator<IServiceRequestStatus> playerEventRequest = EventService.GetPlayerGameEvents();
                                while (playerEventRequest.MoveNext())
                                {
                                    yield return null;
                                }
                                IntegrationTest.Assert(playerEventRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

                                // Setting the flag forces another pass, and recording the id keeps
                                // that pass from replaying this encounter.
                                hasPlayedEncounter = true;
                                playedEncounterIds.Add(encounter.Id);
                            }
                        }
                    } while (hasPlayedEncounter);
                }
            }
            
            IntegrationTest.Pass();
        }

        /// <summary>
        /// Sends the deck to every node GetDeckAssignNodes returns for the encounter and asserts
        /// that the backend accepted it. Start calls this between building the deck and calling
        /// TestEncounter.
        /// </summary>
        public static IEnumerator AssignDeckToEncounter(GameEvent gameEvent, Encounter encounter, Deck deck)
        {
            TestContext.Log("Assign deck for encounter : " + encounter.Data.Name);
            IEnumerator<IServiceRequestStatus> request = EventService.AssignDeckToNode(deck, gameEvent.Id, gameEvent.GetDeckAssignNodes(encounter.Id));
            while (request.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
        }

        /// <summary>
        /// Starts the encounter with the deck's planeswalker, reports a forced win, checks the
        /// rewards against a currency snapshot, and then claims the event. The opponentId defaults
        /// to empty and is passed to StartEventEncounter as given.
        /// </summary>
        public static IEnumerator TestEncounter(Encounter encounter, GameEvent gameEvent, Deck deck, string opponentId = "")
        {
            IntegrationTest.Assert(encounter.Unlocked, "Encounter not unlocked");
            
            TestContext.Log("Start encounter : " + encounter.Data.Name + " using : " + deck.GetPlaneswalker().Name + " against : " + opponentId);

            // The chapter that contains the encounter's node is required, because its Id is part
            // of the start request.
            Chapter chapter = gameEvent.Chapters.Find(c => c.Nodes.Contains(encounter.Id));
            IntegrationTest.Assert(chapter != null, "Coul not find chapter for : " + encounter.Data.Name);
            
            IEnumerator<IServiceRequestStatus> request = EventService.StartEventEncounter(
                deck.GetPlaneswalker().Id,
                opponentId,
                encounter.Id,
                encounter.GameEvent.Id,
                chapter.Id,
                false);
            while (request.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            
            // Win encounter
            CurrencyInfo oldCurrency = ApplicationContextProxy.UserProfile.Currency.Clone();

            TestContext.Log("Win encounter : " + encounter.Data.Name);
            // The win is declared directly with Win = true; no battle is played.
            request = EventService.EndEventEncounter(new GameStats{Win = true}, false);
            while (request.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
        
            ServiceRequestStatus requestStatus = (ServiceRequestStatus)request.Current;
        
            // The as-cast gives null for any other payload type, and the first assertion in the
            // check reports that case.
            CheckEncounterWinResponse(requestStatus.Payload as ServiceResponseEndBattle, encounter, oldCurrency);
            
            TestContext.Log("Claim reward event : " + gameEvent.Name);
            // The event is claimed after every won encounter, not only once per event.
            request = EventService.ClaimEvent(gameEvent.Id);
            while (request.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
        }

        /// <summary>
        /// Requires that the win response lists at least one completed objective. For each currency
        /// reward of the encounter's win objective, it also requires the matching balance to have
        /// risen by at least that amount; for example, with an old Soft of 100 and a reward of 50,
        /// Soft must now be 150 or more. Using &gt;= allows extra gains from other objectives.
        /// Reward types other than the five currencies are not checked, and a null reward record
        /// checks nothing.
        /// </summary>
        private static void CheckEncounterWinResponse(ServiceResponseEndBattle response, Encounter encounter, CurrencyInfo oldCurrency)
        {
            IntegrationTest.Assert(response != null, "No response on end battle : " + encounter.Data.Name);
            IntegrationTest.Assert(response.Context.ObjectiveRewardLogList.Count > 0, "No objective completed when winning : " + encounter.Data.Name);
            Currency userCurrency = ApplicationContextProxy.UserProfile.Currency;
            
            EncounterObjective winObjective = encounter.GetWinObjective();
            IntegrationTest.Assert(winObjective != null, "No win objective found : " + encounter.Data.Name);

            RewardsData reward = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEventReward(winObjective.RewardRef);
            if (reward != null)
            {
                foreach (RewardData rewardData in reward.Rewards)
                {
                    switch (rewardData.RewardType)
                    {
                        case RewardType.CurrencySoft:
                            IntegrationTest.Assert(userCurrency.Soft >= oldCurrency.Soft + rewardData.Amount);
                            break;
                        case RewardType.CurrencyHard:
                            IntegrationTest.Assert(userCurrency.Hard >= oldCurrency.Hard + rewardData.Amount);
                            break;
                        case RewardType.CurrencyElite:
                            IntegrationTest.Assert(userCurrency.Elite >= oldCurrency.Elite + rewardData.Amount);
                            break;
                        case RewardType.CurrencyBasic:
                            IntegrationTest.Assert(userCurrency.Basic >= oldCurrency.Basic + rewardData.Amount);
                            break;
                        case RewardType.CurrencyPremium:
                            IntegrationTest.Assert(userCurrency.Premium >= oldCurrency.Premium + rewardData.Amount);
                            break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Yields null for each pending step of the request, then yields the payload as a List of
        /// GameEvent as its final value. The result is null if the payload is of another type.
        /// Callers step it by hand and read Current.
        /// </summary>
        public static IEnumerator<List<GameEvent>> GetAllEvents()
        {
            TestContext.Log("Get all events.");
            IEnumerator<IServiceRequestStatus> request = PvpService.GetGameEvents();
            while (request.MoveNext())
            {
                yield return null;
            }
            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            object payload = ((ServiceRequestStatus)request.Current).Payload;

            List<GameEvent> gameEvents = payload as List<GameEvent>;

            yield return gameEvents;
        }
        
        /// <summary>
        /// Empties the deck, filters the whole collection by the encounter's eligibility, and
        /// requires more than 10 valid cards (11 or more). It then runs DoAutoFill with a new empty
        /// list, the valid cards and the deck, waiting for it to finish.
        /// </summary>
        public static IEnumerator CreateDeckForEncounter(Encounter encounter, Deck deck)
        {
            deck.Clear();
            List<CollectionCard> allCardInCollection = ApplicationContextProxy.UserProfile.Collection.AllCards;
            List<CollectionCard> validCards = DeckEditController.FilterElligibleCollection(allCardInCollection, encounter.Eligibility, null);
            IntegrationTest.Assert(validCards.Count > 10, "No enough valid card, check event eligibility");
            
            List<CollectionCard> cards = new List<CollectionCard>();
            yield return CoroutineHelper.Instance.StartCoroutine(
                DeckManager.Instance.DoAutoFill(cards, validCards, deck, false));
        }

        /// <summary>
        /// Eligibility set on the encounter replaces the event's. A mandatory planeswalker is
        /// returned if it is owned; otherwise the method returns null. Without one, planeswalkers
        /// must pass the mana color filter, and when IncludeThemedDecks is set, they must also have
        /// at least one theme deck whose Id is in that list. A random match is returned. When no
        /// eligibility data exists at all, no planeswalker qualifies, the method logs the owned
        /// names and returns null.
        /// </summary>
        public static Planeswalker FindValidPlaneswalker(GameEvent gameEvent, Encounter encounter)
        {
            ElligibilityData elligibilityData = gameEvent.Elligibility;

            if (encounter.Eligibility != null)
            {
                elligibilityData = encounter.Eligibility;
            }
                
            // We don't care about the color.
            List<Planeswalker> planeswalkers = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkers(false, false, false, true);
            if (elligibilityData != null && !string.IsNullOrEmpty(elligibilityData.MandatoryPlaneswalker))
            {
                Planeswalker mandatoryPlanewalker = planeswalkers.Find(p => p.StaticId == elligibilityData.MandatoryPlaneswalker);
                if (mandatoryPlanewalker == null)
                {
                    Debug.LogWarning("Could not test encounter : " + encounter.Data.Name + " because the mandatory planeswalker is not in the vault.");
                    return null;
                }
                return mandatoryPlanewalker;
            }

            List<Planeswalker> validPlaneswalkers = new List<Planeswalker>();
            if (elligibilityData!= null)
            {
                bool includedDeckIds = elligibilityData.IncludeThemedDecks != null;
                ManaColorFilterData manaColorFilter = elligibilityData.Color;
                for (int i = 0; i < planeswalkers.Count; ++i)
                {
                    if (ManaUtilities.CheckManaFilter(planeswalkers[i].Data.Mana, manaColorFilter.ManaColors, manaColorFilter.Operator))
                    {
                        if (!includedDeckIds || planeswalkers[i].ThemeDecks.Count(t => elligibilityData.IncludeThemedDecks.Contains(t.Id)) > 0)
                        {
                            validPlaneswalkers.Add(planeswalkers[i]);
                        }
                    }
                }
            }
            
            if (validPlaneswalkers.Count == 0)
            {
                Debug.LogError("No legit planeswalker found for " + gameEvent.Name + " " + encounter.Data.Name);
                foreach (Planeswalker planeswalker in planeswalkers)
                {
                    Debug.Log(planeswalker.Name);
                }
                return null;
            }


            // The integer overload of Random.Range excludes its upper bound, so the index runs
            // from 0 to Count - 1.
            return validPlaneswalkers[UnityEngine.Random.Range(0, validPlaneswalkers.Count)];
        }
    }
}
