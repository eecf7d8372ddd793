using System;
using System.Collections.Generic;
using System.IO;
using Lorrorio.Serialization.Export;
using MTGPQ.Data;
using MTGPQ.Service;
using Xunit;

namespace Tests.Data
{
    public class DatabaseTests
    {
        [Fact]
        public void DatabaseWrittenWithTheBinaryProtocolLoadsBackWithItsEntitiesAndComponents()
        {
            string cardId = Guid.NewGuid().ToString();
            string abilityId = Guid.NewGuid().ToString();
            var db = new DB { Entities = new List<Entity>(), Components = new Components() };
            var entity = new Entity { Id = "card_test", Name = "Test Card" };
            var original = new CardData { Id = cardId, Title = "Test Card" };
            entity.AddComponent(original);
            entity.AddComponent(new AbilityData { Id = abilityId, TriggerType = TriggerType.OnEnterBattlefield });
            db.AddEntity(entity);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bytes");

            try
            {
                SerializationBackend.Persist(path, db);
                ComponentManager.Instance.RemoveComponent<CardData>(cardId);
                ComponentManager.Instance.RemoveComponent<AbilityData>(abilityId);

                DB loaded = SerializationFrontEnd.Accept<DB>(path);
                loaded.Init(false, true);

                Entity loadedEntity = Assert.Single(loaded.Entities);
                Assert.Equal("card_test", loadedEntity.Id);
                Assert.Equal("Test Card", loadedEntity.Name);
                CardData card = loadedEntity.GetComponent<CardData>();
                AbilityData ability = loadedEntity.GetComponent<AbilityData>();
                Assert.NotSame(original, card);
                Assert.Equal(cardId, card.Id);
                Assert.Equal("Test Card", card.Title);
                Assert.Equal(abilityId, ability.Id);
                Assert.Equal(TriggerType.OnEnterBattlefield, ability.TriggerType);
            }
            finally
            {
                File.Delete(path);
                ComponentManager.Instance.RemoveComponent<CardData>(cardId);
                ComponentManager.Instance.RemoveComponent<AbilityData>(abilityId);
            }
        }

        [Fact]
        public void MissingCardFileTakesTheCodesOwnErrorPath()
        {
            IEnumerator<ServiceRequestStatus> load = new CardSerializer().LoadEntityFromFileAsync("no_such_card_" + Guid.NewGuid());

            Assert.True(load.MoveNext());
            Assert.Equal(ServiceRequestStatusState.Error, load.Current.State);
            Assert.Null(load.Current.Payload);
            Assert.NotNull(load.Current.Error);
        }
    }
}
