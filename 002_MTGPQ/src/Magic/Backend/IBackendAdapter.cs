using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Guilds = MTGPQ.Guilds;

namespace Magic.Backend
{
    // What Backend asks of the game server; LorrorioBackend answers it over REST.
    public interface IBackendAdapter
    {
        void RefreshConnectIds();
        ServiceRequest<ServiceQaGetTime> GetDate();
        ServiceRequest<VersionResponse> GetVersion();
        ServiceRequest<ServiceResponseOverrideDataVersion> GetOverrideDataVersion();
        ServiceRequest VerifyPassword(string password);
        ServiceRequest<ServiceResponseGenerateCredential> GenerateCredentials(string deviceId);
        ServiceRequest<ServiceResponseInit> PlayerInitGuest(string id, string password);
        ServiceRequest<ServiceResponseFakeInit> FakeInitGuest(string id, string password);
        ServiceRequest<ServerAccount> GenerateTokenGuest(string id, string password);
        ServiceRequest<ServiceResponseInit> PlayerInitFacebook(string facebookId, string facebookToken);
        ServiceRequest<ServerAccount> GenerateTokenFb(string facebookId, string facebookToken);
        ServiceRequest PlayerMigrate(string facebookId, string facebookToken);
        ServiceRequest<ServiceResponseRetrieveProfile> RetrieveProfile();
        ServiceRequest DeleteProfile();
        ServiceRequest<ServiceResponseEmpty> SetPlayerName(string newName);
        ServiceRequest<ServiceResponseRetrieveProfile> UpdatePlayerCustomData(PlayerCustomData pData);
        ServiceRequest<ServiceResponseRetrieveProfile> UpdatePlayerMetaData(PlayerMetaData pData);
        ServiceRequest<ServiceResponseEmpty> SendEncounterStatistics(string sEventId, string sPlayerId, string sOpponentId, bool bIsWinner, int iPlayerTeam, List<string> lPlayerCardIds, List<string> lOpponentCardIds, int iNumRounds, bool bAbandoned, string sPlayerPlaneswalkerStaticId, string sOpponentPlaneswalkerStaticId, int iPlayerPlaneswalkerLevel, int iOpponentPlaneswalkerLevel, int iPlayerTier, GameStats pPlayerGameStats, GameStats pOpponentGameStats, bool bIsEventFinished);
        ServiceRequest<ServiceResponseSetTutorial> SetTutorial(TutorialInfo tutorialInfo);
        ServiceRequest<ServiceResponseConvertDuplicateCards> ConvertDuplicateCards();
        ServiceRequest<ServiceResponseRetrieveProfile> AcceptTerms(bool bAccept);
        ServiceRequest<ServiceUserSegmentResponse> RetrieveProfileSegment();
        ServiceRequest<ServiceResponseProfile> RetrieveVipPeriods();
        ServiceRequest<ServiceResponseRetrieveProfile> SearchPlayerById(string sId);
        ServiceRequest<ServiceResponsePlayerList> SearchPlayersByName(string sName);
        ServiceRequest<MagicContext> LevelUpPlayer(string sId);
        ServiceRequest<ServiceResponseGetSpecialOffers> GetSpecialOffers();
        ServiceRequest<ServiceResponseEmpty> CreateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData);
        ServiceRequest<ServiceResponseEmpty> UpdateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData, bool bCompleted);
        ServiceRequest<ServiceResponseGetReplay> GetReplayData(string sReplayId);
        ServiceRequest<ServiceResponseReferralInvite> ValidateReferralInvite();
        ServiceRequest<ServiceResponseReferralCodeValidation> ValidateReferralCode(string code);
        ServiceRequest<ServiceResponseRegeneratePlaneswalker> RegeneratePlaneswalker(string planeswalkerId);
        ServiceRequest<ServiceResponseUpdateDeck> UpdateDeck(int planeswalkerId, DeckInfo deckInfo);
        ServiceRequest<ServiceResponseEmpty> UpdateDeckFavorite(DeckInfo deckInfo, string favoriteDeckId);
        ServiceRequest<GiftResponse> ClaimGiftReward(string messageId);
        ServiceRequest<MagicContext> ClaimDailyReward();
        ServiceRequest<MagicContext> ClaimThemeDeck(string deckId);
        ServiceRequest<MagicContext> ClaimReward(string rewardId);
        ServiceRequest<MessageResponse> GetMessages();
        ServiceRequest DeleteMessage(string messageId);
        ServiceRequest<ServiceResponseGetEvents> GetGameEvents();
        ServiceRequest<ServerExtendedUserEvent> GetUserEvent(string eventId);
        ServiceRequest<ServerExtendedUserEvents> GetPlayerGameEvents();
        ServiceRequest<ServerExtendedUserEvent> JoinEvent(string eventId);
        ServiceRequest<ServiceResponseStartBattle> StartEventEncounter(string planeswalkerId, string opponentId, string nodeId, string eventId, string chapterId, bool bDoNotConsiderPlaneswalker);
        ServiceRequest<ServiceResponseEndBattle> EndEventEncounter(GameStats gameStats, bool bDoNotConsiderPlaneswalker);
        ServiceRequest<ServiceResponseEndEvent> EndEvent(string eventId);
        ServiceRequest<ServiceResponseEndEvent> ClaimEvent(string eventId);
        ServiceRequest<ServiceResponseEventMatch> GetMatch(string eventId, string nodeId);
        ServiceRequest<ServiceResponseLeaderboardTeams> GetEventScores(string eventId);
        ServiceRequest<ServiceResponseUpdateTeam> UpdateEventTeams(string eventId, int iTeam, List<int> lOpponentTeams);
        ServiceRequest AssignDeckToNodes(Deck deck, string eventId, string[] nodeIds);
        ServiceRequest<ServiceResponseEmpty> AbandonEventEncounter(int damagesTaken);
        ServiceRequest<ServiceResponseGetCustomEvent> GetCustomEvent(PromotionType ePromotionType, string sSegment);
        ServiceRequest<ServiceResponseStartGame> StartEncounter(string encounterId, string planeswalkerId, string deckId, bool bDoNotConsiderPlaneswalker);
        ServiceRequest<ServiceResponseEndGame> EndEncounter(string encounterId, int planeswalkerId, int damageTaken, List<string> completedObjectiveIds, bool win, string planeswalkerColors);
        ServiceRequest<ServiceResponseEmpty> AbandonStoryEncounter(int damagesTaken);
        ServiceRequest<Guilds.CreateGuildResponse> CreateGuild(string guildName, bool isPrivate, string iconId);
        ServiceRequest<Guilds.ModifyGuildResponse> ModifyGuild(int guildId, string guildName, bool isPrivate, string iconId, string tokenId);
        ServiceRequest<Guilds.ModifyGuildResponse> ModifyGuildLeaderRequest(int guildId, int iPlayerId);
        ServiceRequest<Guilds.GetGuildDataResponse> GetGuildData(int guildId);
        ServiceRequest<Guilds.GetGuildLogResponse> GetGuildLog(int guildId, int start, int max);
        ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByName(string guildName);
        ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByRandom();
        ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByRank(int startIndex, bool isFull);
        ServiceRequest<Guilds.JoinGuildResponse> JoinGuild(int guildId);
        ServiceRequest<Guilds.LeaveGuildResponse> LeaveGuild(int guildId, int playerToKickId);
        ServiceRequest<Guilds.GetPlayerGuildResponse> GetPlayerGuildData();
        ServiceRequest<Guilds.GetPlayerGuildResponse> GetPlayerGuildData(string sAccountId);
        ServiceRequest<ServerUserLeaderboard> GetGuildGlobalLeaderboard();
        ServiceRequest<ServerUserLeaderboard> GetGuildMemberEventLeaderboard(int eventId);
        ServiceRequest<ServerUserLeaderboard> GetGuildEventLeaderboard(int eventId);
        ServiceRequest<MagicContext> StoreBuy(string productId, string transactionId, int quantity, string planeswalkerId, bool ignoreSalvage);
        ServiceRequest<MagicContext> StoreSolmevio(string receipt);
        ServiceRequest<MagicContext> StoreApple(string receipt);
        ServiceRequest<MagicContext> StoreGoogle(string originalJson, string signature);
        ServiceRequest<MagicContext> StoreRestoreSolmevio(string receipt);
        ServiceRequest<MagicContext> StoreRestoreApple(string receipt);
        ServiceRequest<MagicContext> StoreRestoreGoogle(string originalJson, string signature);
        ServiceRequest<MagicContext> CraftBooster(FormatType format, ManaColor color, Rarity rarity, bool noDuplicates);
        ServiceRequest<ServiceResponseEmpty> UnlockAllCards();
        ServiceRequest<ServiceResponseEmpty> AddCurrency(int amount, string currencyName);
        ServiceRequest<ServiceResponseGetSdChanges> GetSdChanges(int iVersion);

        // issue 19
        ServiceRequest<ServiceResponseEventMatch> GetPvpOpponent(string eventId);
        ServiceRequest<ServiceResponseLeaderboard> GetEventLeaderboard(string eventId);
    }
}
