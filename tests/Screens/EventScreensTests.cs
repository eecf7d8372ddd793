using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // The game data's event against the game server's stand-in: listed at the boot, joined, its node's fight counted in its score.
    public class EventScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        // The boot until the main menu (its events listed by InitGameEventState), the agreement answered through the generic popup's view
        private void BootToTheMainMenu()
        {
            AcceptTheAgreementToTheMainMenu(_boot);
        }

        // A call to the server run over frames to its end, as the game's test scripts run them; it succeeds
        private static void Request(IEnumerator<IServiceRequestStatus> request)
        {
            Assert.True(RunUntil(() => request.Current != null && request.Current.State != ServiceRequestStatusState.Active || !request.MoveNext(), 600));
            Assert.Equal(ServiceRequestStatusState.Success, request.Current.State);
        }

        [Fact]
        public void AnEventIsListedJoinedAndItsNodesFightWonCountsInItsScore()
        {
            BootToTheMainMenu();
            GameEvent listed = Assert.Single(ApplicationContextProxy.UserProfile.AllEvents);
            Assert.Equal("event_first_trial", listed.EntityStaticId);
            Assert.True(listed.IsJoinable());
            Assert.Empty(ApplicationContextProxy.UserProfile.JoinedEvents);

            Request(EventService.JoinEvent(listed.Id));
            GameEvent joined = Assert.Single(ApplicationContextProxy.UserProfile.JoinedEvents);
            Assert.Equal(0, joined.Score);
            // Its node, whose encounter the server lists in the player's progress
            FightingNode node = Assert.Single(joined.FightingNodes);
            Encounter encounter = joined.GetEncounter(node.Id);
            Assert.True(encounter.IsPartOfAnEvent);

            // The node's fight started and won, its win objective completed
            Planeswalker varro = new Planeswalker(ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro"),
                new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro", CustomDecks = new List<string>(), ThemeDecks = new List<string>() }, false);
            Request(EventService.StartEventEncounter(varro.Id, string.Empty, node.Id, joined.Id, joined.Chapters.Single().Id, false));
            Request(GameService.EndEncounter(encounter, varro, new List<EncounterObjective> { encounter.GetWinObjective() }, true));

            // The game data's reward of the node's win objective: 100 points of event score
            Request(EventService.GetPlayerGameEvents());
            Assert.Equal(100, ApplicationContextProxy.UserProfile.JoinedEvents.Single().Score);
        }

        [Fact]
        public void AnEventJoinedAgainIsRefusedAndStaysJoinedOnce()
        {
            BootToTheMainMenu();
            GameEvent listed = ApplicationContextProxy.UserProfile.AllEvents.Single();
            Request(EventService.JoinEvent(listed.Id));

            // The server's conflict (409) is taken as joined already
            Request(EventService.JoinEvent(listed.Id));
            Assert.Single(ApplicationContextProxy.UserProfile.JoinedEvents);
            Request(EventService.GetPlayerGameEvents());
            Assert.Single(ApplicationContextProxy.UserProfile.JoinedEvents);
        }
    }
}
