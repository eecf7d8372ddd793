// The game server's REST routes, one per IBackendAdapter call. Routes are relative to the gateway root,
// BuildInfo.ServiceAppBasedConnectRootUrl(LorrorioGameGateway, app, connectId) (http://127.0.0.1:8787/game here).
// Bodies and answers are JSON (BuildInfo.UseJsonSerialization) of the Thrift structs named below, property names
// with a lower-case first letter (Account_id -> "account_id", Token -> "token"), unset fields left out;
// otherwise Thrift binary. "-" = no body; GET and DELETE send none, a body "Empty" is sent as nothing.
// An empty answer of a typed call reads as a new, empty struct. Any status outside 200-299 is an error; the code
// asks for a new token on 401. Error answers may be JSON {"error","message","statusCode"}: message is shown.
// Query values are URL-escaped; bool = true/false; a list = items joined by ","; an enum = its name.
// Auth (A): header "Authorization: Bearer <token>", the token from the account answers (ServerAccount.Token),
// held in ApplicationContextProxy.UserProfile.Token; the token names the player: "profile" is the caller's own.
//
// Method                       Verb   Route                                                     A  Request                           Response
// GetDate                      GET    qa/time                                                      -                                 ServiceQaGetTime
// GetVersion                   GET    version?platform=&appVersion=                                -                                 VersionResponse
// GetOverrideDataVersion       GET    static-data/override-version                              A  -                                 ServiceResponseOverrideDataVersion
// GetSdChanges                 GET    static-data/changes?version=                              A  -                                 ServiceResponseGetSdChanges
// VerifyPassword               GET    access?password=                                             -                                 (none)
// GenerateCredentials          POST   accounts/credentials?deviceId=                               Empty                             ServiceResponseGenerateCredential
// PlayerInitGuest              POST   accounts/guest?id=&password=                                 Empty                             ServiceResponseInit
// FakeInitGuest                POST   accounts/guest/fake?id=&password=                            Empty                             ServiceResponseFakeInit
// GenerateTokenGuest           POST   accounts/guest/token?id=&password=                           Empty                             ServerAccount
// PlayerInitFacebook           POST   accounts/facebook?facebookId=&facebookToken=                 Empty                             ServiceResponseInit
// GenerateTokenFb              POST   accounts/facebook/token?facebookId=&facebookToken=           Empty                             ServerAccount
// PlayerMigrate                PUT    accounts/facebook/migrate?facebookId=&facebookToken=      A  Empty                             (none)
// RetrieveProfile              GET    profile                                                   A  -                                 ServiceResponseRetrieveProfile
// DeleteProfile                DELETE profile                                                   A  -                                 (none)
// SetPlayerName                PUT    profile/name?name=                                        A  Empty                             ServiceResponseEmpty
// UpdatePlayerCustomData       PUT    profile/custom-data                                       A  PlayerCustomData                  ServiceResponseRetrieveProfile
// UpdatePlayerMetaData         PUT    profile/meta-data                                         A  PlayerMetaData                    ServiceResponseRetrieveProfile
// SetTutorial                  PUT    profile/tutorial                                          A  TutorialInfo                      ServiceResponseSetTutorial
// AcceptTerms                  PUT    profile/terms?accept=                                     A  Empty                             ServiceResponseRetrieveProfile
// RetrieveProfileSegment       GET    profile/segment                                           A  -                                 ServiceUserSegmentResponse
// RetrieveVipPeriods           GET    profile/vip                                               A  -                                 ServiceResponseProfile
// ConvertDuplicateCards        POST   profile/cards/convert-duplicates                          A  Empty                             ServiceResponseConvertDuplicateCards
// SearchPlayerById             GET    players/{id}                                              A  -                                 ServiceResponseRetrieveProfile
// SearchPlayersByName          GET    players?name=                                             A  -                                 ServiceResponsePlayerList
// LevelUpPlayer                POST   players/{id}/level-up                                     A  Empty                             MagicContext
// SendEncounterStatistics      POST   statistics/encounter                                      A  ServiceRequestEncounterStatistics ServiceResponseEmpty
// GetSpecialOffers             GET    offers/special                                            A  -                                 ServiceResponseGetSpecialOffers
// CreateReplayData             POST   replays/{replayId}                                        A  ServiceRequestUpdateReplay        ServiceResponseEmpty
// UpdateReplayData             PUT    replays/{replayId}                                        A  ServiceRequestUpdateReplay        ServiceResponseEmpty
// GetReplayData                GET    replays/{replayId}                                        A  -                                 ServiceResponseGetReplay
// ValidateReferralInvite       GET    referral/invite                                           A  -                                 ServiceResponseReferralInvite
// ValidateReferralCode         POST   referral/code?code=                                       A  Empty                             ServiceResponseReferralCodeValidation
// RegeneratePlaneswalker       POST   planeswalkers/{planeswalkerId}/regenerate                 A  Empty                             ServiceResponseRegeneratePlaneswalker
// UpdateDeck                   PUT    planeswalkers/{planeswalkerId}/deck                       A  DeckInfo                          ServiceResponseUpdateDeck
// UpdateDeckFavorite           PUT    decks/favorite?favoriteDeckId=                            A  DeckInfo                          ServiceResponseEmpty
// ClaimThemeDeck               POST   theme-decks/{deckId}/claim                                A  Empty                             MagicContext
// ClaimDailyReward             POST   rewards/daily/claim                                       A  Empty                             MagicContext
// ClaimReward                  POST   rewards/{rewardId}/claim                                  A  Empty                             MagicContext
// GetMessages                  GET    messages                                                  A  -                                 MessageResponse
// DeleteMessage                DELETE messages/{messageId}                                      A  -                                 (none)
// ClaimGiftReward              POST   messages/{messageId}/gift/claim                           A  Empty                             GiftResponse
// GetGameEvents                GET    events                                                    A  -                                 ServiceResponseGetEvents
// GetPlayerGameEvents          GET    profile/events                                            A  -                                 ServerExtendedUserEvents
// GetUserEvent                 GET    profile/events/{eventId}                                  A  -                                 ServerExtendedUserEvent
// JoinEvent                    POST   events/{eventId}/join                                     A  Empty                             ServerExtendedUserEvent
// EndEvent                     POST   events/{eventId}/end                                      A  Empty                             ServiceResponseEndEvent
// ClaimEvent                   POST   events/{eventId}/claim                                    A  Empty                             ServiceResponseEndEvent
// GetMatch                     GET    events/{eventId}/nodes/{nodeId}/match                     A  -                                 ServiceResponseEventMatch
// GetEventScores               GET    events/{eventId}/scores                                   A  -                                 ServiceResponseLeaderboardTeams
// GetPvpOpponent               GET    events/{eventId}/opponent                                 A  -                                 ServiceResponseEventMatch (539: no player found)
// GetEventLeaderboard          GET    events/{eventId}/leaderboard                              A  -                                 ServiceResponseLeaderboard
// UpdateEventTeams             PUT    events/{eventId}/team?team=&opponentTeams=                A  Empty                             ServiceResponseUpdateTeam
// AssignDeckToNodes            PUT    events/{eventId}/nodes/deck?deckId=&nodeIds=              A  Empty                             (none)
// StartEventEncounter          POST   events/{eventId}/encounter/start?planeswalkerId=&opponentId=&nodeId=&chapterId=&doNotConsiderPlaneswalker=
//                                                                                               A  Empty                             ServiceResponseStartBattle
// EndEventEncounter            POST   events/encounter/end?doNotConsiderPlaneswalker=           A  GameStats                         ServiceResponseEndBattle
// AbandonEventEncounter        POST   events/encounter/abandon?damagesTaken=                    A  Empty                             ServiceResponseEmpty
// GetCustomEvent               GET    custom-events?promotionType=&segment=                     A  -                                 ServiceResponseGetCustomEvent
// StartEncounter               POST   encounters/{encounterId}/start?planeswalkerId=&deckId=&doNotConsiderPlaneswalker=
//                                                                                               A  Empty                             ServiceResponseStartGame
// EndEncounter                 POST   encounters/{encounterId}/end?planeswalkerId=&damageTaken=&completedObjectiveIds=&win=&planeswalkerColors=
//                                                                                               A  Empty                             ServiceResponseEndGame
// AbandonStoryEncounter        POST   encounters/abandon?damagesTaken=                          A  Empty                             ServiceResponseEmpty
// CreateGuild                  POST   guilds?name=&isPrivate=&iconId=                           A  Empty                             Guilds.CreateGuildResponse
// GetGuildsByName              GET    guilds?name=                                              A  -                                 Guilds.SearchGuildsResponse
// GetGuildsByRandom            GET    guilds/random                                             A  -                                 Guilds.SearchGuildsResponse
// GetGuildsByRank              GET    guilds/ranking?start=&isFull=                             A  -                                 Guilds.SearchGuildsResponse
// GetGuildGlobalLeaderboard    GET    guilds/leaderboard                                        A  -                                 ServerUserLeaderboard
// GetGuildEventLeaderboard     GET    guilds/leaderboard/events/{eventId}                       A  -                                 ServerUserLeaderboard
// GetGuildData                 GET    guilds/{guildId}                                          A  -                                 Guilds.GetGuildDataResponse
// ModifyGuild                  PUT    guilds/{guildId}?name=&isPrivate=&iconId=&tokenId=        A  Empty                             Guilds.ModifyGuildResponse
// ModifyGuildLeaderRequest     PUT    guilds/{guildId}/leader?playerId=                         A  Empty                             Guilds.ModifyGuildResponse
// GetGuildLog                  GET    guilds/{guildId}/log?start=&max=                          A  -                                 Guilds.GetGuildLogResponse
// JoinGuild                    POST   guilds/{guildId}/members                                  A  Empty                             Guilds.JoinGuildResponse
// LeaveGuild                   DELETE guilds/{guildId}/members/{playerId}                       A  Empty                             Guilds.LeaveGuildResponse
// GetPlayerGuildData()         GET    profile/guild                                             A  -                                 Guilds.GetPlayerGuildResponse
// GetPlayerGuildData(id)       GET    players/{accountId}/guild                                 A  -                                 Guilds.GetPlayerGuildResponse
// GetGuildMemberEventLeaderboard GET  profile/guild/leaderboard/events/{eventId}                A  -                                 ServerUserLeaderboard
// StoreBuy                     POST   store/products/{productId}/buy?transactionId=&quantity=&planeswalkerId=&ignoreSalvage=
//                                                                                               A  Empty                             MagicContext
// StoreSolmevio                POST   store/solmevio?receipt=                                   A  Empty                             MagicContext
// StoreApple                   POST   store/apple?receipt=                                      A  Empty                             MagicContext
// StoreGoogle                  POST   store/google?originalJson=&signature=                     A  Empty                             MagicContext
// StoreRestoreSolmevio         POST   store/solmevio/restore?receipt=                           A  Empty                             MagicContext
// StoreRestoreApple            POST   store/apple/restore?receipt=                              A  Empty                             MagicContext
// StoreRestoreGoogle           POST   store/google/restore?originalJson=&signature=             A  Empty                             MagicContext
// CraftBooster                 POST   store/boosters/craft?format=&color=&rarity=&noDuplicates= A  Empty                             MagicContext
// UnlockAllCards               POST   qa/cards/unlock-all                                       A  Empty                             ServiceResponseEmpty
// AddCurrency                  POST   qa/currency?amount=&currency=                             A  Empty                             ServiceResponseEmpty
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Guilds = MTGPQ.Guilds;

namespace Magic.Backend
{
	public class LorrorioBackend : LorrorioBackendBase, IBackendAdapter
	{
		#region helpers

		private KeyValuePair<string, string> Auth
		{
			get { return new KeyValuePair<string, string>("Authorization", "Bearer " + ApplicationContextProxy.UserProfile.Token); }
		}

		private static ServiceRequestEmpty Empty
		{
			get { return new ServiceRequestEmpty(); }
		}

		private static string Segment(object value)
		{
			return Uri.EscapeDataString(Format(value));
		}

		// Query(name1, value1, name2, value2...) -> "?name1=value1&name2=value2"
		private static string Query(params object[] namesAndValues)
		{
			StringBuilder query = new StringBuilder();
			for (int i = 0; i < namesAndValues.Length; i += 2)
			{
				query.Append(i == 0 ? '?' : '&');
				query.Append(namesAndValues[i]).Append('=').Append(Uri.EscapeDataString(Format(namesAndValues[i + 1])));
			}
			return query.ToString();
		}

		private static string Format(object value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			if (value is string)
			{
				return (string)value;
			}
			if (value is IEnumerable)
			{
				List<string> items = new List<string>();
				foreach (object item in (IEnumerable)value)
				{
					items.Add(Format(item));
				}
				return string.Join(",", items);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		#endregion

		#region version and access

		public ServiceRequest<ServiceQaGetTime> GetDate()
		{
			return Get<ServiceQaGetTime>("qa/time");
		}

		public ServiceRequest<VersionResponse> GetVersion()
		{
			return Get<VersionResponse>("version" + Query("platform", Platform, "appVersion", AppVersion));
		}

		public ServiceRequest<ServiceResponseOverrideDataVersion> GetOverrideDataVersion()
		{
			return Get<ServiceResponseOverrideDataVersion>("static-data/override-version", Auth);
		}

		public ServiceRequest<ServiceResponseGetSdChanges> GetSdChanges(int iVersion)
		{
			return Get<ServiceResponseGetSdChanges>("static-data/changes" + Query("version", iVersion), Auth);
		}

		public ServiceRequest VerifyPassword(string password)
		{
			return Get("access" + Query("password", password));
		}

		#endregion

		#region accounts

		public ServiceRequest<ServiceResponseGenerateCredential> GenerateCredentials(string deviceId)
		{
			return Post<ServiceRequestEmpty, ServiceResponseGenerateCredential>("accounts/credentials" + Query("deviceId", deviceId), Empty);
		}

		public ServiceRequest<ServiceResponseInit> PlayerInitGuest(string id, string password)
		{
			return Post<ServiceRequestEmpty, ServiceResponseInit>("accounts/guest" + Query("id", id, "password", password), Empty);
		}

		public ServiceRequest<ServiceResponseFakeInit> FakeInitGuest(string id, string password)
		{
			return Post<ServiceRequestEmpty, ServiceResponseFakeInit>("accounts/guest/fake" + Query("id", id, "password", password), Empty);
		}

		public ServiceRequest<ServerAccount> GenerateTokenGuest(string id, string password)
		{
			return Post<ServiceRequestEmpty, ServerAccount>("accounts/guest/token" + Query("id", id, "password", password), Empty);
		}

		public ServiceRequest<ServiceResponseInit> PlayerInitFacebook(string facebookId, string facebookToken)
		{
			return Post<ServiceRequestEmpty, ServiceResponseInit>("accounts/facebook" + Query("facebookId", facebookId, "facebookToken", facebookToken), Empty);
		}

		public ServiceRequest<ServerAccount> GenerateTokenFb(string facebookId, string facebookToken)
		{
			return Post<ServiceRequestEmpty, ServerAccount>("accounts/facebook/token" + Query("facebookId", facebookId, "facebookToken", facebookToken), Empty);
		}

		public ServiceRequest PlayerMigrate(string facebookId, string facebookToken)
		{
			return Put<ServiceRequestEmpty>("accounts/facebook/migrate" + Query("facebookId", facebookId, "facebookToken", facebookToken), Empty, Auth);
		}

		#endregion

		#region profile and players

		public ServiceRequest<ServiceResponseRetrieveProfile> RetrieveProfile()
		{
			return Get<ServiceResponseRetrieveProfile>("profile", Auth);
		}

		public ServiceRequest DeleteProfile()
		{
			return Delete("profile", Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> SetPlayerName(string newName)
		{
			return Put<ServiceRequestEmpty, ServiceResponseEmpty>("profile/name" + Query("name", newName), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseRetrieveProfile> UpdatePlayerCustomData(PlayerCustomData pData)
		{
			return Put<PlayerCustomData, ServiceResponseRetrieveProfile>("profile/custom-data", pData, Auth);
		}

		public ServiceRequest<ServiceResponseRetrieveProfile> UpdatePlayerMetaData(PlayerMetaData pData)
		{
			return Put<PlayerMetaData, ServiceResponseRetrieveProfile>("profile/meta-data", pData, Auth);
		}

		public ServiceRequest<ServiceResponseSetTutorial> SetTutorial(TutorialInfo tutorialInfo)
		{
			return Put<TutorialInfo, ServiceResponseSetTutorial>("profile/tutorial", tutorialInfo, Auth);
		}

		public ServiceRequest<ServiceResponseRetrieveProfile> AcceptTerms(bool bAccept)
		{
			return Put<ServiceRequestEmpty, ServiceResponseRetrieveProfile>("profile/terms" + Query("accept", bAccept), Empty, Auth);
		}

		public ServiceRequest<ServiceUserSegmentResponse> RetrieveProfileSegment()
		{
			return Get<ServiceUserSegmentResponse>("profile/segment", Auth);
		}

		public ServiceRequest<ServiceResponseProfile> RetrieveVipPeriods()
		{
			return Get<ServiceResponseProfile>("profile/vip", Auth);
		}

		public ServiceRequest<ServiceResponseConvertDuplicateCards> ConvertDuplicateCards()
		{
			return Post<ServiceRequestEmpty, ServiceResponseConvertDuplicateCards>("profile/cards/convert-duplicates", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseRetrieveProfile> SearchPlayerById(string sId)
		{
			return Get<ServiceResponseRetrieveProfile>("players/" + Segment(sId), Auth);
		}

		public ServiceRequest<ServiceResponsePlayerList> SearchPlayersByName(string sName)
		{
			return Get<ServiceResponsePlayerList>("players" + Query("name", sName), Auth);
		}

		public ServiceRequest<MagicContext> LevelUpPlayer(string sId)
		{
			return Post<ServiceRequestEmpty, MagicContext>("players/" + Segment(sId) + "/level-up", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> SendEncounterStatistics(string sEventId, string sPlayerId, string sOpponentId, bool bIsWinner, int iPlayerTeam, List<string> lPlayerCardIds, List<string> lOpponentCardIds, int iNumRounds, bool bAbandoned, string sPlayerPlaneswalkerStaticId, string sOpponentPlaneswalkerStaticId, int iPlayerPlaneswalkerLevel, int iOpponentPlaneswalkerLevel, int iPlayerTier, GameStats pPlayerGameStats, GameStats pOpponentGameStats, bool bIsEventFinished)
		{
			ServiceRequestEncounterStatistics request = new ServiceRequestEncounterStatistics
			{
				Event_id = sEventId,
				Player_id = sPlayerId,
				Opponent_id = sOpponentId,
				Is_winner = bIsWinner,
				Player_team = iPlayerTeam,
				Player_card_ids = lPlayerCardIds,
				Opponent_card_ids = lOpponentCardIds,
				Num_rounds = iNumRounds,
				Abandoned = bAbandoned,
				Player_planeswalker_static_id = sPlayerPlaneswalkerStaticId,
				Opponent_planeswalker_static_id = sOpponentPlaneswalkerStaticId,
				Player_planeswalker_level = iPlayerPlaneswalkerLevel,
				Opponent_planeswalker_level = iOpponentPlaneswalkerLevel,
				Player_tier = iPlayerTier,
				Player_game_stats = pPlayerGameStats,
				Opponent_game_stats = pOpponentGameStats,
				Is_event_finished = bIsEventFinished
			};
			return Post<ServiceRequestEncounterStatistics, ServiceResponseEmpty>("statistics/encounter", request, Auth);
		}

		public ServiceRequest<ServiceResponseGetSpecialOffers> GetSpecialOffers()
		{
			return Get<ServiceResponseGetSpecialOffers>("offers/special", Auth);
		}

		#endregion

		#region replays and referral

		public ServiceRequest<ServiceResponseEmpty> CreateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData)
		{
			ServiceRequestUpdateReplay request = new ServiceRequestUpdateReplay
			{
				Replay_id = sReplayId,
				Account_id = iPlayerId,
				Encounter_id = sEncounterId,
				Replay_data = sReplayData
			};
			return Post<ServiceRequestUpdateReplay, ServiceResponseEmpty>("replays/" + Segment(sReplayId), request, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> UpdateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData, bool bCompleted)
		{
			ServiceRequestUpdateReplay request = new ServiceRequestUpdateReplay
			{
				Replay_id = sReplayId,
				Account_id = iPlayerId,
				Encounter_id = sEncounterId,
				Replay_data = sReplayData,
				Completed = bCompleted
			};
			return Put<ServiceRequestUpdateReplay, ServiceResponseEmpty>("replays/" + Segment(sReplayId), request, Auth);
		}

		public ServiceRequest<ServiceResponseGetReplay> GetReplayData(string sReplayId)
		{
			return Get<ServiceResponseGetReplay>("replays/" + Segment(sReplayId), Auth);
		}

		public ServiceRequest<ServiceResponseReferralInvite> ValidateReferralInvite()
		{
			return Get<ServiceResponseReferralInvite>("referral/invite", Auth);
		}

		public ServiceRequest<ServiceResponseReferralCodeValidation> ValidateReferralCode(string code)
		{
			return Post<ServiceRequestEmpty, ServiceResponseReferralCodeValidation>("referral/code" + Query("code", code), Empty, Auth);
		}

		#endregion

		#region planeswalkers, decks and rewards

		public ServiceRequest<ServiceResponseRegeneratePlaneswalker> RegeneratePlaneswalker(string planeswalkerId)
		{
			return Post<ServiceRequestEmpty, ServiceResponseRegeneratePlaneswalker>("planeswalkers/" + Segment(planeswalkerId) + "/regenerate", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseUpdateDeck> UpdateDeck(int planeswalkerId, DeckInfo deckInfo)
		{
			return Put<DeckInfo, ServiceResponseUpdateDeck>("planeswalkers/" + Segment(planeswalkerId) + "/deck", deckInfo, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> UpdateDeckFavorite(DeckInfo deckInfo, string favoriteDeckId)
		{
			return Put<DeckInfo, ServiceResponseEmpty>("decks/favorite" + Query("favoriteDeckId", favoriteDeckId), deckInfo, Auth);
		}

		public ServiceRequest<MagicContext> ClaimThemeDeck(string deckId)
		{
			return Post<ServiceRequestEmpty, MagicContext>("theme-decks/" + Segment(deckId) + "/claim", Empty, Auth);
		}

		public ServiceRequest<MagicContext> ClaimDailyReward()
		{
			return Post<ServiceRequestEmpty, MagicContext>("rewards/daily/claim", Empty, Auth);
		}

		public ServiceRequest<MagicContext> ClaimReward(string rewardId)
		{
			return Post<ServiceRequestEmpty, MagicContext>("rewards/" + Segment(rewardId) + "/claim", Empty, Auth);
		}

		#endregion

		#region messages

		public ServiceRequest<MessageResponse> GetMessages()
		{
			return Get<MessageResponse>("messages", Auth);
		}

		public ServiceRequest DeleteMessage(string messageId)
		{
			return Delete("messages/" + Segment(messageId), Auth);
		}

		public ServiceRequest<GiftResponse> ClaimGiftReward(string messageId)
		{
			return Post<ServiceRequestEmpty, GiftResponse>("messages/" + Segment(messageId) + "/gift/claim", Empty, Auth);
		}

		#endregion

		#region events

		public ServiceRequest<ServiceResponseGetEvents> GetGameEvents()
		{
			return Get<ServiceResponseGetEvents>("events", Auth);
		}

		public ServiceRequest<ServerExtendedUserEvents> GetPlayerGameEvents()
		{
			return Get<ServerExtendedUserEvents>("profile/events", Auth);
		}

		public ServiceRequest<ServerExtendedUserEvent> GetUserEvent(string eventId)
		{
			return Get<ServerExtendedUserEvent>("profile/events/" + Segment(eventId), Auth);
		}

		public ServiceRequest<ServerExtendedUserEvent> JoinEvent(string eventId)
		{
			return Post<ServiceRequestEmpty, ServerExtendedUserEvent>("events/" + Segment(eventId) + "/join", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEndEvent> EndEvent(string eventId)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEndEvent>("events/" + Segment(eventId) + "/end", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEndEvent> ClaimEvent(string eventId)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEndEvent>("events/" + Segment(eventId) + "/claim", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEventMatch> GetMatch(string eventId, string nodeId)
		{
			return Get<ServiceResponseEventMatch>("events/" + Segment(eventId) + "/nodes/" + Segment(nodeId) + "/match", Auth);
		}

		public ServiceRequest<ServiceResponseLeaderboardTeams> GetEventScores(string eventId)
		{
			return Get<ServiceResponseLeaderboardTeams>("events/" + Segment(eventId) + "/scores", Auth);
		}

		public ServiceRequest<ServiceResponseUpdateTeam> UpdateEventTeams(string eventId, int iTeam, List<int> lOpponentTeams)
		{
			return Put<ServiceRequestEmpty, ServiceResponseUpdateTeam>("events/" + Segment(eventId) + "/team" + Query("team", iTeam, "opponentTeams", lOpponentTeams), Empty, Auth);
		}

		public ServiceRequest AssignDeckToNodes(Deck deck, string eventId, string[] nodeIds)
		{
			return Put<ServiceRequestEmpty>("events/" + Segment(eventId) + "/nodes/deck" + Query("deckId", deck.Id, "nodeIds", nodeIds), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseStartBattle> StartEventEncounter(string planeswalkerId, string opponentId, string nodeId, string eventId, string chapterId, bool bDoNotConsiderPlaneswalker)
		{
			return Post<ServiceRequestEmpty, ServiceResponseStartBattle>("events/" + Segment(eventId) + "/encounter/start" + Query("planeswalkerId", planeswalkerId, "opponentId", opponentId, "nodeId", nodeId, "chapterId", chapterId, "doNotConsiderPlaneswalker", bDoNotConsiderPlaneswalker), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEndBattle> EndEventEncounter(GameStats gameStats, bool bDoNotConsiderPlaneswalker)
		{
			return Post<GameStats, ServiceResponseEndBattle>("events/encounter/end" + Query("doNotConsiderPlaneswalker", bDoNotConsiderPlaneswalker), gameStats, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> AbandonEventEncounter(int damagesTaken)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEmpty>("events/encounter/abandon" + Query("damagesTaken", damagesTaken), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseGetCustomEvent> GetCustomEvent(PromotionType ePromotionType, string sSegment)
		{
			return Get<ServiceResponseGetCustomEvent>("custom-events" + Query("promotionType", ePromotionType, "segment", sSegment), Auth);
		}

		#endregion

		#region story encounters

		public ServiceRequest<ServiceResponseStartGame> StartEncounter(string encounterId, string planeswalkerId, string deckId, bool bDoNotConsiderPlaneswalker)
		{
			return Post<ServiceRequestEmpty, ServiceResponseStartGame>("encounters/" + Segment(encounterId) + "/start" + Query("planeswalkerId", planeswalkerId, "deckId", deckId, "doNotConsiderPlaneswalker", bDoNotConsiderPlaneswalker), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEndGame> EndEncounter(string encounterId, int planeswalkerId, int damageTaken, List<string> completedObjectiveIds, bool win, string planeswalkerColors)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEndGame>("encounters/" + Segment(encounterId) + "/end" + Query("planeswalkerId", planeswalkerId, "damageTaken", damageTaken, "completedObjectiveIds", completedObjectiveIds, "win", win, "planeswalkerColors", planeswalkerColors), Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> AbandonStoryEncounter(int damagesTaken)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEmpty>("encounters/abandon" + Query("damagesTaken", damagesTaken), Empty, Auth);
		}

		#endregion

		#region guilds

		public ServiceRequest<Guilds.CreateGuildResponse> CreateGuild(string guildName, bool isPrivate, string iconId)
		{
			return Post<ServiceRequestEmpty, Guilds.CreateGuildResponse>("guilds" + Query("name", guildName, "isPrivate", isPrivate, "iconId", iconId), Empty, Auth);
		}

		public ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByName(string guildName)
		{
			return Get<Guilds.SearchGuildsResponse>("guilds" + Query("name", guildName), Auth);
		}

		public ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByRandom()
		{
			return Get<Guilds.SearchGuildsResponse>("guilds/random", Auth);
		}

		public ServiceRequest<Guilds.SearchGuildsResponse> GetGuildsByRank(int startIndex, bool isFull)
		{
			return Get<Guilds.SearchGuildsResponse>("guilds/ranking" + Query("start", startIndex, "isFull", isFull), Auth);
		}

		public ServiceRequest<ServerUserLeaderboard> GetGuildGlobalLeaderboard()
		{
			return Get<ServerUserLeaderboard>("guilds/leaderboard", Auth);
		}

		public ServiceRequest<ServerUserLeaderboard> GetGuildEventLeaderboard(int eventId)
		{
			return Get<ServerUserLeaderboard>("guilds/leaderboard/events/" + Segment(eventId), Auth);
		}

		public ServiceRequest<Guilds.GetGuildDataResponse> GetGuildData(int guildId)
		{
			return Get<Guilds.GetGuildDataResponse>("guilds/" + Segment(guildId), Auth);
		}

		public ServiceRequest<Guilds.ModifyGuildResponse> ModifyGuild(int guildId, string guildName, bool isPrivate, string iconId, string tokenId)
		{
			return Put<ServiceRequestEmpty, Guilds.ModifyGuildResponse>("guilds/" + Segment(guildId) + Query("name", guildName, "isPrivate", isPrivate, "iconId", iconId, "tokenId", tokenId), Empty, Auth);
		}

		public ServiceRequest<Guilds.ModifyGuildResponse> ModifyGuildLeaderRequest(int guildId, int iPlayerId)
		{
			return Put<ServiceRequestEmpty, Guilds.ModifyGuildResponse>("guilds/" + Segment(guildId) + "/leader" + Query("playerId", iPlayerId), Empty, Auth);
		}

		public ServiceRequest<Guilds.GetGuildLogResponse> GetGuildLog(int guildId, int start, int max)
		{
			return Get<Guilds.GetGuildLogResponse>("guilds/" + Segment(guildId) + "/log" + Query("start", start, "max", max), Auth);
		}

		public ServiceRequest<Guilds.JoinGuildResponse> JoinGuild(int guildId)
		{
			return Post<ServiceRequestEmpty, Guilds.JoinGuildResponse>("guilds/" + Segment(guildId) + "/members", Empty, Auth);
		}

		public ServiceRequest<Guilds.LeaveGuildResponse> LeaveGuild(int guildId, int playerToKickId)
		{
			return Delete<ServiceRequestEmpty, Guilds.LeaveGuildResponse>("guilds/" + Segment(guildId) + "/members/" + Segment(playerToKickId), Empty, Auth);
		}

		public ServiceRequest<Guilds.GetPlayerGuildResponse> GetPlayerGuildData()
		{
			return Get<Guilds.GetPlayerGuildResponse>("profile/guild", Auth);
		}

		public ServiceRequest<Guilds.GetPlayerGuildResponse> GetPlayerGuildData(string sAccountId)
		{
			return Get<Guilds.GetPlayerGuildResponse>("players/" + Segment(sAccountId) + "/guild", Auth);
		}

		public ServiceRequest<ServerUserLeaderboard> GetGuildMemberEventLeaderboard(int eventId)
		{
			return Get<ServerUserLeaderboard>("profile/guild/leaderboard/events/" + Segment(eventId), Auth);
		}

		#endregion

		#region store

		public ServiceRequest<MagicContext> StoreBuy(string productId, string transactionId, int quantity, string planeswalkerId, bool ignoreSalvage)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/products/" + Segment(productId) + "/buy" + Query("transactionId", transactionId, "quantity", quantity, "planeswalkerId", planeswalkerId, "ignoreSalvage", ignoreSalvage), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreSolmevio(string receipt)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/solmevio" + Query("receipt", receipt), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreApple(string receipt)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/apple" + Query("receipt", receipt), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreGoogle(string originalJson, string signature)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/google" + Query("originalJson", originalJson, "signature", signature), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreRestoreSolmevio(string receipt)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/solmevio/restore" + Query("receipt", receipt), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreRestoreApple(string receipt)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/apple/restore" + Query("receipt", receipt), Empty, Auth);
		}

		public ServiceRequest<MagicContext> StoreRestoreGoogle(string originalJson, string signature)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/google/restore" + Query("originalJson", originalJson, "signature", signature), Empty, Auth);
		}

		public ServiceRequest<MagicContext> CraftBooster(FormatType format, ManaColor color, Rarity rarity, bool noDuplicates)
		{
			return Post<ServiceRequestEmpty, MagicContext>("store/boosters/craft" + Query("format", format, "color", color, "rarity", rarity, "noDuplicates", noDuplicates), Empty, Auth);
		}

		#endregion

		#region qa

		public ServiceRequest<ServiceResponseEmpty> UnlockAllCards()
		{
			return Post<ServiceRequestEmpty, ServiceResponseEmpty>("qa/cards/unlock-all", Empty, Auth);
		}

		public ServiceRequest<ServiceResponseEmpty> AddCurrency(int amount, string currencyName)
		{
			return Post<ServiceRequestEmpty, ServiceResponseEmpty>("qa/currency" + Query("amount", amount, "currency", currencyName), Empty, Auth);
		}

		#endregion

		#region quick battle

		public ServiceRequest<ServiceResponseEventMatch> GetPvpOpponent(string eventId)
		{
			return Get<ServiceResponseEventMatch>("events/" + Segment(eventId) + "/opponent", Auth);
		}

		public ServiceRequest<ServiceResponseLeaderboard> GetEventLeaderboard(string eventId)
		{
			return Get<ServiceResponseLeaderboard>("events/" + Segment(eventId) + "/leaderboard", Auth);
		}

		#endregion
	}
}
