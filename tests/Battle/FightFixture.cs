using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Host;
using Lorrorio.Core;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    /// <summary>
    /// The start's objects with the game data loaded, and the encounter the player chose: its Varro deck against the first encounter's Ilse deck
    /// </summary>
    public abstract class GameDataFixture : IDisposable
    {
        protected readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        protected GameDataFixture()
        {
            ServiceRequest request = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>().InitializeDBFactory().GetServiceRequest();
            while (request.MoveNext())
            {
                EngineLoop.RunFrame();
            }
            StaticDatabaseLocator locator = ApplicationContextProxy.StaticDatabaseLocator;
            Entity encounter = locator.Get<IEncounterDatabase>().GetEncounterEntities(new List<string> { "enc_first_duel" })[0];
            Planeswalker varro = new Planeswalker(locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro"),
                new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro", CustomDecks = new List<string>(), ThemeDecks = new List<string>() }, false);
            Deck deck = new Deck(locator.Get<IDeckDatabase>().GetDeck("deck_varro_starter"), new DeckInfo
            {
                Id = "deck_1", StaticId = "deck_varro_starter", PlaneswalkerId = "pw_varro",
                Cards = new List<string> { "card_cinder_pup", "card_mossback_boar", "card_ember_volley", "card_wildgrowth_totem" },
            });
            ApplicationContextProxy.Encounter = Encounter.Create(encounter, new EncounterInfo { Id = "enc_first_duel" }, varro, deck, null, null);
        }

        public virtual void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
            ApplicationContextProxy.Encounter = null;
        }

        protected static void Run(IEnumerator routine)
        {
            bool bDone = false;
            CoroutineHelper.Instance.StartCoroutine(Then(routine, () => bDone = true));
            Assert.True(EngineLoop.RunUntil(() => bDone, 3000), "the routine did not end");
        }

        private static IEnumerator Then(IEnumerator routine, Action done)
        {
            yield return routine;
            done();
        }
    }

    /// <summary>
    /// The encounter's fight, set up as the fight scene's context does it
    /// </summary>
    public abstract class FightFixture : GameDataFixture
    {
        protected readonly GameContext _context;
        protected readonly GameController _game;
        protected readonly PlayerController _human;
        protected readonly PlayerController _opponent;

        protected FightFixture()
        {
            _context = new GameObject("GameContext").AddComponent<GameContext>();
            _context.Seed = 1234;
            Run(_context.SetupScene());
            _game = _context.GameController;
            _human = _game.GetHumanPlayer();
            _opponent = _game.GetAIPlayer();
        }

        public override void Dispose()
        {
            UnityEngine.Object.Destroy(_context.gameObject);
            base.Dispose();
        }
    }
}
