using System;
using System.Collections.Generic;
using System.IO;
using Host;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    /// <summary>
    /// The fight's presentation state as the start's tree holds it, entered with the server ignored (the game's own test mode)
    /// </summary>
    public class GameSceneTests : IDisposable
    {
        private readonly string _statesFile = Path.Combine(Path.GetTempPath(), "states.game.json");
        private readonly Boot _boot;
        private GameContext _context;

        public GameSceneTests()
        {
            JObject states = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "states.json")));
            states["presentations"]["Main"]["start"] = new JArray("RootState", "GameSceneState");
            File.WriteAllText(_statesFile, states.ToString());
            _boot = Boot.Create(_statesFile);
            ApplicationContextProxy.UserProfile.IgnoreServer = true;
        }

        public void Dispose()
        {
            if (_context != null)
            {
                UnityEngine.Object.Destroy(_context.gameObject);
            }
            ApplicationContextProxy.UserProfile.IgnoreServer = false;
            ApplicationContextProxy.Encounter = null;
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void GameSceneStateLoadsTheDataAndSetsTheFightUpOnceItsScenesContextIsThere()
        {
            Assert.True(EngineLoop.RunUntil(() => ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>().Initialized, 3000));
            StaticDatabaseLocator locator = ApplicationContextProxy.StaticDatabaseLocator;
            Planeswalker varro = new Planeswalker(locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro"),
                new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro", CustomDecks = new List<string>(), ThemeDecks = new List<string>() }, false);
            Deck deck = new Deck(locator.Get<IDeckDatabase>().GetDeck("deck_varro_starter"),
                new DeckInfo { Id = "deck_1", StaticId = "deck_varro_starter", Cards = new List<string> { "card_cinder_pup", "card_mossback_boar" } });
            Entity encounter = locator.Get<IEncounterDatabase>().GetEncounterEntities(new List<string> { "enc_first_duel" })[0];
            ApplicationContextProxy.Encounter = Encounter.Create(encounter, new EncounterInfo { Id = "enc_first_duel" }, varro, deck, null, null);
            EngineLoop.RunFrames(30);
            Assert.Equal("GameSceneState", _boot.Presentations["Main"].Presentation.GetCurrentStateName());
            Assert.Null(UnityEngine.Object.FindObjectOfType<GameController>());

            _context = new GameObject("GameContext").AddComponent<GameContext>();

            Assert.True(EngineLoop.RunUntil(() => _context.GameController != null && _context.GameController.GetCurrentPlayerController() != null
                && _context.GameController.GetCurrentPlayerController().Player.Phase == Phase.Main, 3000));
            Assert.Equal("pw_varro", _context.GameController.GetHumanPlayer().Player.Planeswalker.StaticId);
            Assert.Equal("pw_ilse", _context.GameController.GetAIPlayer().Player.Planeswalker.StaticId);
        }
    }
}
