using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // The ways to a fight (story mode, pre-fight, quick battle) against the game server's stand-in, the scenes'
    // contexts registered as the scenes would.
    public class StoryEventScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly List<GameObject> _scenes = new List<GameObject>();

        public void Dispose()
        {
            foreach (GameObject scene in _scenes)
            {
                UnityEngine.Object.Destroy(scene);
            }
            ApplicationContextProxy.Encounter = null;
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        private string CurrentState
        {
            get { return _boot.Presentations["Main"].Presentation.GetCurrentStateName(); }
        }

        // The boot until the main menu, the agreement answered through the generic popup's view, and the menu's scene
        private void BootToTheMainMenu()
        {
            AcceptTheAgreementToTheMainMenu(_boot);
            LoadScene<MainMenuContext>("MainMenu", ("_topBar", new GameObject("TopBar")));
        }

        // A scene holding the context, its serialized fields set before it wakes
        private T LoadScene<T>(string name, params (string field, object value)[] fields) where T : Component
        {
            var scene = new GameObject(name);
            scene.SetActive(false);
            _scenes.Add(scene);
            T context = scene.AddComponent<T>();
            foreach (var (field, value) in fields)
            {
                if (value is GameObject child)
                {
                    child.transform.SetParent(scene.transform);
                }
                typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(context, value);
            }
            scene.SetActive(true);
            EngineLoop.RunFrames(10);
            return context;
        }

        private static (Planeswalker, Deck, Encounter) Varro()
        {
            StaticDatabaseLocator locator = ApplicationContextProxy.StaticDatabaseLocator;
            Planeswalker varro = new Planeswalker(locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro"),
                new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro", CustomDecks = new List<string>(), ThemeDecks = new List<string>() }, false);
            Deck deck = new Deck(locator.Get<IDeckDatabase>().GetDeck("deck_varro_starter"),
                new DeckInfo { Id = "deck_1", StaticId = "deck_varro_starter", Cards = new List<string> { "card_cinder_pup", "card_mossback_boar" } });
            Entity entity = locator.Get<IEncounterDatabase>().GetEncounterEntities(new List<string> { "enc_first_duel" })[0];
            Encounter encounter = Encounter.Create(entity, new EncounterInfo { Id = "enc_first_duel" }, null, null, null, null);
            return (varro, deck, encounter);
        }

        [Fact]
        public void AnEncounterPlayedFromThePreFightSetsTheFightUpWithTheChosenPlaneswalkerAndDeck()
        {
            BootToTheMainMenu();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StoryMode);
            Assert.True(RunUntil(() => CurrentState == "StoryModeState", 100));
            LoadScene<StoryModeContext>("StoryMode");

            var (varro, deck, encounter) = Varro();
            ApplicationContextProxy.MainMenuEventDispatcher.Parameter = new PreFightStateParameters { Encounter = encounter };
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);
            Assert.True(RunUntil(() => CurrentState == "PreFightState", 100));
            LoadScene<PreFightContext>("PreFight", ("_contentRoot", new GameObject("Content")),
                ("_preFightController", new GameObject("Controller").AddComponent<PreFightController>()));

            var preFight = _boot.Asset<PreFightEventDispatcher>();
            preFight.OnSelectPlaneswalkerEvent.Invoke(varro);
            preFight.OnSelectDeckEvent.Invoke(deck);
            preFight.TriggerEvent(PreFightEvents.Validate);

            Assert.True(RunUntil(() => CurrentState == "GameSceneState", 300));
            Assert.Same(encounter, ApplicationContextProxy.Encounter);
            Assert.Same(deck, encounter.SelectedDeck);
            Assert.Equal("7", ApplicationContextProxy.UserProfile.CurrentPlaneswalkerId);

            // The encounter started with the server, the fight's scene sets the fight up with the chosen deck
            var game = new GameObject("GameContext");
            _scenes.Add(game);
            GameContext context = game.AddComponent<GameContext>();
            Assert.True(RunUntil(() => context.GameController != null && context.GameController.GetCurrentPlayerController() != null
                && context.GameController.GetCurrentPlayerController().Player.Phase == Phase.Main, 3000));
            Player human = context.GameController.GetHumanPlayer().Player;
            Assert.Equal("pw_varro", human.Planeswalker.StaticId);
            Assert.NotNull(human.Hand.FindCardByStaticID("card_cinder_pup") ?? human.Library.FindCardByStaticID("card_cinder_pup"));
        }

        [Fact]
        public void ClosingThePreFightGoesBackToTheStoryModeWithNoFight()
        {
            BootToTheMainMenu();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StoryMode);
            Assert.True(RunUntil(() => CurrentState == "StoryModeState", 100));
            LoadScene<StoryModeContext>("StoryMode");
            var (_, _, encounter) = Varro();
            ApplicationContextProxy.MainMenuEventDispatcher.Parameter = new PreFightStateParameters { Encounter = encounter };
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);
            Assert.True(RunUntil(() => CurrentState == "PreFightState", 100));
            LoadScene<PreFightContext>("PreFight", ("_contentRoot", new GameObject("Content")),
                ("_preFightController", new GameObject("Controller").AddComponent<PreFightController>()));

            _boot.Asset<PreFightEventDispatcher>().TriggerEvent(PreFightEvents.Close);

            Assert.True(RunUntil(() => CurrentState == "StoryModeState", 100));
            Assert.Null(ApplicationContextProxy.Encounter);
            Assert.Null(encounter.SelectedDeck);
        }

        // The end of the encounter's fight with the server, its win objective completed when won
        private static EncounterResult EndEncounter(Encounter encounter, Planeswalker planeswalker, bool win)
        {
            BackendServiceRequestRepo repo = ApplicationContextProxy.BackendServiceRequestRepo;
            var completed = win ? new List<EncounterObjective> { encounter.GetWinObjective() } : new List<EncounterObjective>();
            int requestId = repo.QueueBackendServiceRequest("EndEncounter", ServiceRequestFactory.CreateFactory(() => GameService.EndEncounter(encounter, planeswalker, completed, win)),
                new BackendServiceRequestSettings(true, false, -1, null, false, false));
            Assert.True(RunUntil(() => repo.IsBackendServiceRequestCompleted(requestId), 600));
            Assert.True(repo.IsBackendServiceRequestSuccessful(requestId));
            return repo.GetBackendServiceRequestPayload<EncounterResult>(requestId);
        }

        [Fact]
        public void AStoryEncounterWonGrantsTheRewardOfItsWinObjectiveOnce()
        {
            BootToTheMainMenu();
            var (varro, _, story) = Varro();
            // Its objective as the profile's progression lists it
            Encounter encounter = Encounter.Create(story.Entity, new EncounterInfo { Id = story.Id,
                Objectives = new List<ObjectiveInfo> { new ObjectiveInfo { Id = "enc_first_duel.objective1", Unlocked = true } } }, null, null, null, null);
            int soft = ApplicationContextProxy.UserProfile.Currency.Soft;

            // The game data's reward of the encounter's win objective: 250 soft currency
            Assert.Equal(250, EndEncounter(encounter, varro, true).SoftCurrencyEarned);
            Assert.Equal(soft + 250, ApplicationContextProxy.UserProfile.Currency.Soft);
            // The profile's progression has it completed
            Assert.True(ApplicationContextProxy.UserProfile.Progression.GetPlane("plane_origins").GetEncounters()[0].Completed);

            // Won again: the objective's reward was granted already
            EndEncounter(encounter, varro, true);
            Assert.Equal(soft + 250, ApplicationContextProxy.UserProfile.Currency.Soft);
        }

        [Fact]
        public void AStoryEncounterLostGrantsOnlyItsRewardsOnLost()
        {
            BootToTheMainMenu();
            var (varro, _, encounter) = Varro();
            int soft = ApplicationContextProxy.UserProfile.Currency.Soft;

            // No objective's reward; the game data's rewards on lost of the first duel: 50 soft currency
            Assert.Equal(0, EndEncounter(encounter, varro, false).SoftCurrencyEarned);
            Assert.Equal(soft + 50, ApplicationContextProxy.UserProfile.Currency.Soft);
        }

        [Fact]
        public void AQuickBattleWithNoPlayerFoundGetsABotOpponentFromTheGameData()
        {
            BootToTheMainMenu();
            IPvpService pvp = ApplicationContextProxy.ServiceLocator.Get<IPvpService>();
            BackendServiceRequestRepo repo = ApplicationContextProxy.BackendServiceRequestRepo;
            int requestId = repo.QueueBackendServiceRequest("GetMatch", pvp.GetOpponentFactory("1"), new BackendServiceRequestSettings(true, false, -1, null, false, false) { TreatErrorAsSuccess = 539 });
            Assert.True(RunUntil(() => repo.IsBackendServiceRequestCompleted(requestId), 600));
            // The server keeps no other player: it found none
            Assert.Equal(539, repo.GetBackendServiceRequestErrorCode(requestId));

            StaticDatabaseLocator locator = ApplicationContextProxy.StaticDatabaseLocator;
            var bots = new BotGenerator
            {
                cardEntities = locator.Get<ICardDatabase>().GetCards().ToList(),
                parameterData = locator.Get<IBotParameterDatabase>().GetGameBotParameterByPlayerLevel(3),
                planeswalkerEntities = locator.Get<IPlaneswalkerDatabase>().GetPlaneswalkers().ToList(),
                series = new List<SeriesType> { SeriesType.Origins },
            };
            int level = bots.CreateRandomPlaneswalkerLevel(3);
            // A level of the bot parameters' bracket (the game data has one for every level)
            Assert.InRange(level, 1, 61);
            PlayerInfo opponent = bots.CreateBot(locator.Get<ILevelProgressionDatabase>().GetTotalExperienceForLevel(string.Empty, level));
            var (_, _, story) = Varro();
            Encounter encounter = Encounter.Create(story.Entity, new EncounterInfo { Id = story.Id }, null, opponent);

            PlaneswalkerInfo planeswalker = opponent.Collection.Planeswalkers.Single(pw => pw.Id == opponent.CurrentPlaneswalker);
            Assert.True(locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(planeswalker.StaticId).GetComponent<PlaneswalkerData>().Playable);
            // Its deck: cards its planeswalker's colors cast, no more than a deck holds
            ManaData colors = locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(planeswalker.StaticId).GetComponent<PlaneswalkerData>().Mana;
            Assert.NotEmpty(encounter.OpponentDeck.Cards);
            Assert.True(encounter.OpponentDeck.Cards.Count <= MTGPQ.Constants.kMaxCardsInDeck);
            foreach (string cardId in encounter.OpponentDeck.Cards)
            {
                ManaData cost = locator.Get<ICardDatabase>().GetCard(cardId).GetComponent<ManaData>();
                Assert.True((cost.Red == 0 || colors.Red > 0) && (cost.Green == 0 || colors.Green > 0) && (cost.White == 0 || colors.White > 0)
                    && (cost.Blue == 0 || colors.Blue > 0) && (cost.Black == 0 || colors.Black > 0));
            }
        }

        [Fact]
        public void TheMenusEventsOpenTheEventsScreenWithItsListAndItsBackReturnsToTheMenu()
        {
            BootToTheMainMenu();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Events);
            Assert.True(RunUntil(() => CurrentState == "EventState", 100));
            EventContext context = LoadScene<EventContext>("Events");
            Assert.True(RunUntil(() => context.enabled, 100));
            // No event to open: the list
            Assert.Null(context.SelectedEventId);

            _boot.Asset<GenericStateEventDispatcher>().TriggerEvent(GenericStateEvents.Back);
            Assert.True(RunUntil(() => CurrentState == "MainMenuState", 100));
        }
    }
}
