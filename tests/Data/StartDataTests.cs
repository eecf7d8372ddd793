using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;
using Xunit;

namespace Tests.Data
{
    public class StartDataTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void TheLocatorHandsOutACardWithItsAbilitiesAPlaneswalkerAnEncounterAndACardSet()
        {
            ServiceRequest request = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>().InitializeDBFactory().GetServiceRequest();
            while (request.MoveNext())
            {
                EngineLoop.RunFrame();
            }
            Assert.True(request.HasSucceeded);
            StaticDatabaseLocator locator = ApplicationContextProxy.StaticDatabaseLocator;

            Entity card = locator.Get<ICardDatabase>().GetCard("card_cinder_pup");
            Assert.Equal("card_cinder_pup", card.Id);
            Assert.NotNull(card.GetComponent<CardData>());
            Assert.Contains(card.Components, id => ComponentManager.Instance.GetComponent(id) is AbilityData);

            Entity planeswalker = locator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro");
            Assert.NotNull(planeswalker.GetComponent<PlaneswalkerData>());

            List<EncounterData> encounters = locator.Get<IEncounterDatabase>().GetEncounters(new List<string> { "enc_first_duel" });
            Assert.Single(encounters);

            // The card sets of the group the salvage schedule puts in force
            Assert.Equal("Origins", locator.Get<ICardSetDatabase>().GetCardSetBySeries(SeriesType.Origins).InternalName);
            Assert.False(ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>().NeedsInitialization());
            // The interval the static data's overrides are checked at, as the game configurations hold it
            Assert.Equal(60f, MTGPQ.Utilities.GameUtility.GetConfigurationValueFloat("static_data_override_update_interval", 0f));
        }
    }
}
