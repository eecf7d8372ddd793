using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Host;
using Lorrorio.Core;
using Lorrorio.UI;
using MTGPQ;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Battle
{
    /// <summary>
    /// A bot-against-bot fight of the simulator: the decks of each side from the simulator's settings, both players bots, played to its end
    /// </summary>
    public class SimulatorTests : GameDataFixture
    {
        private readonly GameObject _scene = new GameObject("SimulatorScene");

        public override void Dispose()
        {
            UnityEngine.Object.Destroy(_scene);
            base.Dispose();
        }

        private static PlayerInfo Bot(string sPlaneswalker, string sDeck, List<string> lCards)
        {
            return new PlayerInfo
            {
                CurrentPlaneswalker = sPlaneswalker + "_bot",
                Collection = new CollectionInfo
                {
                    Planeswalkers = new List<PlaneswalkerInfo> { new PlaneswalkerInfo { Id = sPlaneswalker + "_bot", StaticId = sPlaneswalker, CustomDecks = new List<string>(), ThemeDecks = new List<string>() } },
                    Decks = new List<DeckInfo> { new DeckInfo { Id = sDeck, StaticId = sDeck, PlaneswalkerId = sPlaneswalker, Cards = lCards } },
                },
            };
        }

        private T Add<T>(string sName) where T : Component
        {
            GameObject go = new GameObject(sName, typeof(RectTransform));
            go.transform.SetParent(_scene.transform);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The simulator scene's camera with its views
        /// </summary>
        private void AddCamera()
        {
            CameraController camera = Add<CameraController>("Camera");
            camera.MainCanvas = Add<Canvas>("MainCanvas");
            camera.LeftZoneView = Add<UGUIZoneView>("LeftZone");
            camera.RightZoneView = Add<UGUIZoneView>("RightZone");
            camera.PanningZone = Add<UIDragToControlTweenSwitch>("PanningZone");
            camera.PlayerMiniHandView = Add<UGUIMiniCardHandView>("MiniHand");
            camera.FullscreenBlocker = Add<EventTrigger>("FullscreenBlocker");
        }

        [Fact]
        public void TwoBotsFightToTheEnd()
        {
            SimulatorSerializer.BattleCount = 1;
            SimulatorSerializer.LeftPlayer.Decks = new List<PlayerInfo> { Bot("pw_varro", "deck_varro_starter", new List<string> { "card_cinder_pup", "card_mossback_boar", "card_ember_volley" }) };
            SimulatorSerializer.RightPlayer.Decks = new List<PlayerInfo> { Bot("pw_ilse", "deck_ilse_starter", new List<string> { "card_reef_scout", "card_tidal_insight", "card_beacon_of_dawn" }) };
            SimulatorSerializer.SaveToRuntime();
            PlayerPrefs.DeleteKey("LeftPlayerDeckIndex");
            PlayerPrefs.DeleteKey("RightPlayerDeckIndex");
            PlayerPrefs.DeleteKey("BattleCount");

            AddCamera();
            BattleSimulatorController simulator = Add<BattleSimulatorController>("BattleSimulator");
            simulator.InitializeEncounter();
            simulator.Setup(ApplicationContextProxy.Encounter, 99);
            Run(simulator.Initialize());
            Assert.All(simulator.GetPlayerControllers(), p => Assert.False(p.IsHumanPlayer()));

            Assert.True(EngineLoop.RunUntil(() => simulator.IsGameOver, 20000), "the fight did not end");
            Assert.True(simulator.Loser.Player.Health <= 0);
        }
    }
}
