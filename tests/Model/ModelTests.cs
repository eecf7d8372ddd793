using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using Tests.Battle;
using Xunit;

namespace Tests.Model
{
    public class ModelTests : GameDataFixture
    {
        private static CollectionCard Card(string id)
        {
            return new CollectionCard(ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(id));
        }

        private static Planeswalker Varro(PlaneswalkerInfo info)
        {
            return new Planeswalker(ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker("pw_varro"), info, false);
        }

        [Fact]
        public void DeckValidityFollowsTheDeckSizeTheKindsAndThePlaneswalkersColours()
        {
            Planeswalker varro = Varro(new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro" });
            DeckData starter = ApplicationContextProxy.StaticDatabaseLocator.Get<IDeckDatabase>().GetDeck("deck_varro_starter").GetComponent<DeckData>();
            List<CollectionCard> deck = starter.Cards.ConvertAll(Card);
            Assert.Equal(DeckManager.DeckValidity.Valid, DeckManager.GetDeckValidity(deck, varro));

            List<CollectionCard> tooMany = new List<CollectionCard>(deck);
            while (tooMany.Count <= MTGPQ.Constants.kMaxCardsInDeck)
            {
                tooMany.AddRange(deck);
            }
            Assert.Equal(DeckManager.DeckValidity.CardNumber, DeckManager.GetDeckValidity(tooMany, varro));

            List<CollectionCard> creatures = new List<CollectionCard>();
            while (creatures.Count <= varro.CreaturesMax)
            {
                creatures.Add(Card(creatures.Count % 2 == 0 ? "card_cinder_pup" : "card_mossback_boar"));
            }
            Assert.Equal(DeckManager.DeckValidity.OverCreatures, DeckManager.GetDeckValidity(creatures, varro));

            List<CollectionCard> otherColour = new List<CollectionCard>(deck) { Card("card_tidal_insight") };
            Assert.Equal(DeckManager.DeckValidity.InvalidColor, DeckManager.GetDeckValidity(otherColour, varro));
        }

        [Fact]
        public void APlaneswalkerLevelsUpAtItsThresholdAndRegeneratesHealthOverTime()
        {
            PlaneswalkerInfo info = new PlaneswalkerInfo { Id = "7", StaticId = "pw_varro" };
            Planeswalker varro = Varro(info);
            Assert.Equal(1, varro.Level);

            int threshold = varro.CalculateExperienceRequiredToLevel(2);
            Assert.True(threshold > 0);
            varro.GainExperience(threshold - 1);
            Assert.Equal(1, varro.Level);
            varro.GainExperience(1);
            Assert.Equal(2, varro.Level);
            Assert.Equal(threshold, varro.CurrentExperience);

            info.DamageTaken = varro.MaxHp / 2;
            info.DamageTakenTimestamp = NetworkTime.DateTimeToTimeStampMilliseconds(NetworkTime.UtcTime().AddMinutes(-30));
            Assert.Equal(varro.MaxHp - info.DamageTaken, varro.PredictedCurrentHp);
            int regenerated = varro.CalculateHpRegenerated();
            Assert.True(regenerated > 0 && regenerated < info.DamageTaken);
            Assert.Equal(varro.CurrentHp + regenerated, varro.PredictedCurrentHp);

            info.DamageTakenTimestamp = NetworkTime.DateTimeToTimeStampMilliseconds(NetworkTime.UtcTime().AddDays(-1));
            Assert.Equal(info.DamageTaken, varro.CalculateHpRegenerated());
            Assert.Equal(varro.MaxHp, varro.PredictedCurrentHp);
        }
    }
}
