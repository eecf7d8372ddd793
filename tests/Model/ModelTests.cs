using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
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

        [Fact]
        public void AnEventIsJoinableBeforeItsEndExpiredAfterItAndRewardsARankAsItsLeaderboardSays()
        {
            Entity staticEvent = new Entity(Guid.NewGuid()) { Id = "event_weekly", Name = "Weekly Event" };
            staticEvent.AddComponent(new GameEventData { Id = Guid.NewGuid().ToString() });
            LeaderboardReward first = new LeaderboardReward { Rank = 1, Rewards = { new RewardData { RewardType = RewardType.CurrencyHard, Amount = 50 } } };
            LeaderboardReward top10 = new LeaderboardReward { Rank = 10, Rewards = { new RewardData { RewardType = RewardType.CurrencySoft, Amount = 500 } } };
            staticEvent.AddComponent(new LeaderboardData { Id = Guid.NewGuid().ToString(), LeaderboardRewards = { first, top10 } });
            DateTime now = NetworkTime.UtcTime();
            ServerEvent serverEvent = new ServerEvent
            {
                Id = 12, StaticId = "event_weekly",
                StartDate = NetworkTime.DateTimeToTimeStampMilliseconds(now.AddDays(-1)),
                EndDate = NetworkTime.DateTimeToTimeStampMilliseconds(now.AddHours(1)),
            };
            GameEvent gameEvent = new GameEvent(staticEvent, serverEvent);

            Assert.True(gameEvent.IsJoinable());
            Assert.False(gameEvent.IsRoomExpired);
            Assert.Same(first, gameEvent.GetRewardAtRank(1));
            Assert.Same(top10, gameEvent.GetRewardAtRank(2));
            Assert.Same(top10, gameEvent.GetRewardAtRank(10));
            Assert.Null(gameEvent.GetRewardAtRank(11));

            serverEvent.EndDate = NetworkTime.DateTimeToTimeStampMilliseconds(now.AddMinutes(-1));
            Assert.False(gameEvent.IsJoinable());
            Assert.True(gameEvent.IsRoomExpired);
            Assert.True(gameEvent.IsFinished());
        }

        [Fact]
        public void AProfileLevelConditionHoldsFromThePlayersLevelOn()
        {
            UserProfile profile = ApplicationContextProxy.UserProfile;
            profile.UpdateInfo(new ServerProfile { Properties = "{\"softCurrency\":500}" });
            int iLevel = profile.GetLevel();

            Assert.True(MTGPQ.Utilities.GameUtility.IsPlayerObjectiveUnlocked(profile, new List<ObjectiveCondition> { ProfileLevel(iLevel) }));
            Assert.False(MTGPQ.Utilities.GameUtility.IsPlayerObjectiveUnlocked(profile, new List<ObjectiveCondition> { ProfileLevel(iLevel + 1) }));
        }

        private static ObjectiveCondition ProfileLevel(int iLevel)
        {
            return new ObjectiveCondition
            {
                ObjectiveType = ObjectiveType.ProfileLevel,
                Value = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = iLevel },
            };
        }
    }
}
