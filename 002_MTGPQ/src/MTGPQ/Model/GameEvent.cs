using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Model
{
	/// <summary>
	/// An event of the meta game whose encounters are fought (only what the fight reads of it so far)
	/// </summary>
	public class GameEvent
	{
		// Tag of the static event entity of a quick battle
		private const string kQuickBattleTag = "QuickBattle";

		private Entity _entity;
		private ServerEvent _serverEvent;
		private List<Chapter> _chapters;
		private UserGameEventInfo _progression;
		private List<LeaderboardTeamItem> _teamScores = new List<LeaderboardTeamItem>();
		private bool _alreadyShownBracketUp;
		private List<EncounterObjective> _objectives;
		private List<Encounter> _encounters;

		public GameEvent(Entity staticData, ServerEvent serverEvent)
		{
			_entity = staticData;
			_serverEvent = serverEvent;
		}

		// The server's id of the event, which the event's calls to the server name (its static data is the entity)
		public string Id
		{
			get { return _serverEvent.Id.ToString(); }
		}

		public ServerEvent ServerEvent
		{
			get { return _serverEvent; }
		}

		public string Name
		{
			get { return _entity.Name; }
		}

		public GameEventData Data
		{
			get { return _entity.GetComponent<GameEventData>() ?? new GameEventData(); }
		}

		public GameEventType EventType
		{
			get { return Data.Type; }
		}

		public bool AutoJoin
		{
			get { return Data.AutoJoin; }
		}

		public string BackgroundSmall
		{
			get { return Data.BackgroundSmall; }
		}

		public bool ShowInActivityLog
		{
			get { return Data.ShowInActivityLog; }
		}

		// The player claimed the event's reward, as the server last sent
		public bool IsRewardClaimed
		{
			get { return _progression != null && _progression.IsRewardClaimed; }
			set { _progression.IsRewardClaimed = value; }
		}

		// The static id of the event's entity
		public string EntityStaticId
		{
			get { return _entity.Id; }
		}

		// The player's fights in the event and in a row won, and the players of the player's room, as the server last sent
		public int Win
		{
			get { return _progression != null ? _progression.Wins : 0; }
		}

		public int Loss
		{
			get { return _progression != null ? _progression.Loss : 0; }
		}

		public int WinStreak
		{
			get { return _progression != null ? _progression.WinStreak : 0; }
		}

		public int NumberOfPLayerInRoom
		{
			get { return _progression != null ? _progression.NumberOfPlayerInRoom : 0; }
		}

		// The event's encounter of the node
		public Encounter GetEncounter(string nodeId)
		{
			return Encounters.Find(e => e.Id == nodeId);
		}

		// The teams of its duel decks
		public int GetTeamCount()
		{
			return Data.Teams.Count;
		}

		/// <summary>
		/// The team's score, or with bRatio its share of the teams' scores (even shares while no team scored)
		/// </summary>
		public float GetTeamScore(int team, bool bRatio)
		{
			LeaderboardTeamItem item = _teamScores.Find(t => t.Team == team);
			float score = item != null ? (float)item.Score : 0f;
			if (!bRatio)
			{
				return score;
			}
			double total = 0;
			_teamScores.ForEach(t => total += t.Score);
			return total > 0 ? (float)(score / total) : 1f / System.Math.Max(1, GetTeamCount());
		}

		// The team with the highest score; 0 while none leads
		public int GetWinningTeam()
		{
			int winner = 0;
			double best = 0;
			foreach (LeaderboardTeamItem item in _teamScores)
			{
				if (item.Score > best)
				{
					winner = item.Team;
					best = item.Score;
				}
				else if (item.Score == best)
				{
					winner = 0;
				}
			}
			return winner;
		}

		// The player's team in the event (0: none chosen yet)
		public int GetTeam()
		{
			return _progression != null ? _progression.Team : 0;
		}

		// The player's and the guild's standing in the event, as the server last sent it
		public int Rank { get; set; }
		public int Score { get; set; }
		public int GuildRank { get; set; }
		public int GuildScore { get; set; }

		// The event is listed by the server; it goes on until the player's room of it expires
		public bool IsStarted()
		{
			return _serverEvent != null;
		}

		public bool IsOnGoing()
		{
			return IsStarted() && (_progression == null || !_progression.IsRoomExpired);
		}

		// The event's dates as the server lists them, Unix timestamps in milliseconds
		public long StartDate
		{
			get { return _serverEvent.StartDate; }
		}

		public long EndDate
		{
			get { return _serverEvent.EndDate; }
		}

		public bool IsFinished()
		{
			return NetworkTime.UtcTime() >= GetDateTimeToNextExpiration();
		}

		// A player can join it until its end
		public bool IsJoinable()
		{
			return !IsFinished();
		}

		// The player's room of the event is over: the event ended, or the server closed the room
		public bool IsRoomExpired
		{
			get { return IsFinished() || (_progression != null && _progression.IsRoomExpired); }
		}

		public System.DateTime GetDateTimeToNextExpiration()
		{
			return NetworkTime.UnixTimeStampToDateTimeMilliseconds(EndDate);
		}

		public System.TimeSpan GetTimeToNextExpiration()
		{
			return GetDateTimeToNextExpiration() - NetworkTime.UtcTime();
		}

		// The event's leaderboard, from its static data; none for an event without one
		public LeaderboardData LeaderboardData
		{
			get { return _entity.GetComponent<LeaderboardData>(); }
		}

		/// <summary>
		/// The leaderboard's reward of the rank: the first whose last rank is the rank or below it; none past the last reward's ranks
		/// </summary>
		public LeaderboardReward GetRewardAtRank(int rank)
		{
			LeaderboardData data = LeaderboardData;
			return data != null ? data.LeaderboardRewards.Find(r => r.Rank >= rank) : null;
		}

		public int GetTierIndex()
		{
			return _progression != null ? _progression.Tier : 0;
		}

		public TierData GetTier()
		{
			List<TierData> tiers = ApplicationContextProxy.StaticDatabaseLocator.Get<ITiersDatabase>().GetCurrentTiers().GetComponent<TiersData>().Tiers;
			return tiers[System.Math.Min(GetTierIndex(), tiers.Count - 1)];
		}

		// The event's objectives: the objective components of its static entity, with the player's progress the server sent on each
		public List<EncounterObjective> Objectives
		{
			get
			{
				if (_objectives == null)
				{
					_objectives = new List<EncounterObjective>();
					List<string> componentIds = _entity.Components != null ? _entity.Components : new List<string>();
					foreach (string componentId in componentIds)
					{
						ObjectiveData data = ComponentManager.Instance.GetComponent(componentId) as ObjectiveData;
						ObjectiveInfo info = data != null && _progression != null && _progression.Objectives != null ? _progression.Objectives.Find(o => o.Id == data.Id) : null;
						if (data != null && ((data.Conditions != null && data.Conditions.Count > 0) || info != null))
						{
							_objectives.Add(EncounterObjective.Create(data, info));
						}
					}
				}
				return _objectives;
			}
		}

		public List<EncounterObjective> GetProgressionObjectives(bool bCurrentTierOnly = true)
		{
			return GetObjectives(o => o.IsProgression(), bCurrentTierOnly);
		}

		public List<EncounterObjective> GetCompetitionObjectives(bool bCurrentTierOnly = true)
		{
			return GetObjectives(o => o.IsCompetition(), bCurrentTierOnly);
		}

		public List<EncounterObjective> GetGuildProgressionObjectives(bool bCurrentTierOnly = true)
		{
			return GetObjectives(o => o.IsGuildProgression(), bCurrentTierOnly);
		}

		public List<EncounterObjective> GetGuildCompetitionObjectives(bool bCurrentTierOnly = true)
		{
			return GetObjectives(o => o.IsGuildCompetition(), bCurrentTierOnly);
		}

		private List<EncounterObjective> GetObjectives(System.Predicate<EncounterObjective> kind, bool bCurrentTierOnly)
		{
			TierData tier = bCurrentTierOnly ? GetTier() : null;
			return Objectives.FindAll(o => kind(o) && (tier == null || o.IsInTier(tier)));
		}

		// The duel decks objectives rewarding a team for the event's result: its victory or its defeat
		public List<EncounterObjective> GetDuelDecksWinObjectives(int team)
		{
			return GetTeamResultObjectives(team, EventResultType.Victory);
		}

		public List<EncounterObjective> GetDuelDecksLoseObjectives(int team)
		{
			return GetTeamResultObjectives(team, EventResultType.Defeat);
		}

		private List<EncounterObjective> GetTeamResultObjectives(int team, EventResultType result)
		{
			return Objectives.FindAll(o => o.Conditions != null && o.Conditions.Exists(c => c.ObjectiveType == ObjectiveType.EventResult && c.EventTeamResult != null
				&& c.EventTeamResult.Team == team && c.EventTeamResult.EventResultType == result));
		}

		// The event's encounters: those the server lists in the player's progress on the event
		public List<Encounter> Encounters
		{
			get
			{
				if (_encounters == null)
				{
					_encounters = new List<Encounter>();
					if (_progression != null && _progression.Encounters != null)
					{
						IEncounterDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();
						foreach (EncounterInfo info in _progression.Encounters)
						{
							List<Entity> entities = database.GetEncounterEntities(new List<string> { info.Id });
							if (entities.Count > 0)
							{
								_encounters.Add(Encounter.Create(entities[0], info, null, null, this, null));
							}
						}
					}
				}
				return _encounters;
			}
		}

		// The score the last fight of the event earned, and the player's rank before it
		public float ScoreGain { get; set; }
		public int RankBeforeEncounter { get; set; }

		// The event's chapters: the chapter entities of the event data holding one of the nodes the server lists for the event
		public List<Chapter> Chapters
		{
			get
			{
				if (_chapters == null)
				{
					_chapters = new List<Chapter>();
					List<string> nodeIds = _serverEvent != null && _serverEvent.NodeList != null ? _serverEvent.NodeList : new List<string>();
					foreach (Entity entity in ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEvents())
					{
						ChapterData data = entity.GetComponent<ChapterData>();
						if (data != null && data.Nodes != null && data.Nodes.Exists(nodeIds.Contains))
						{
							_chapters.Add(new Chapter(entity));
						}
					}
					ApplyChaptersProgression();
				}
				return _chapters;
			}
		}

		public bool IsQuickBattle()
		{
			return _entity.Tags != null && _entity.Tags.Contains(kQuickBattleTag);
		}

		public UserGameEventInfo GetProgression()
		{
			return _progression;
		}

		public void SetProgression(UserGameEventInfo progression)
		{
			_progression = progression;
			_objectives = null;
			_encounters = null;
			if (progression != null)
			{
				Rank = progression.Rank;
				Score = progression.Score;
				GuildRank = progression.GuildRank;
				GuildScore = progression.GuildScore;
			}
			if (_chapters != null)
			{
				ApplyChaptersProgression();
			}
		}

		// The progress on each chapter, sent by the server in the chapters' order
		private void ApplyChaptersProgression()
		{
			if (_progression == null || _progression.Chapters == null)
			{
				return;
			}
			for (int i = 0; i < _chapters.Count && i < _progression.Chapters.Count; ++i)
			{
				_chapters[i].SetProgression(_progression.Chapters[i]);
			}
		}

		public void SetScores(ServiceResponseLeaderboardTeams scores)
		{
			_teamScores = scores.Teams;
		}

		public bool HasAlreadyShownBracketUp()
		{
			return _alreadyShownBracketUp;
		}

		public void SetAlreadyShownBracketUp()
		{
			_alreadyShownBracketUp = true;
		}

		// The rewards the event's showcase shows off, from its static data
		public List<ShowcaseElementData> RewardShowcase
		{
			get { return Data.RewardShowcase; }
		}

		public string RewardShowcaseSubtitle
		{
			get { return Data.RewardShowcaseSubtitle; }
		}

		public string RewardShowcaseURL
		{
			get { return Data.RewardShowcaseURL; }
		}

		// The name analytics track the event by, from its static data
		public string MixpanelTracker
		{
			get { return Data.MixpanelTracker; }
		}

		private List<FightingNode> _fightingNodes;

		// The event's fighting nodes: the node entities of the event data among the nodes the server lists for the event
		public List<FightingNode> FightingNodes
		{
			get
			{
				if (_fightingNodes == null)
				{
					_fightingNodes = new List<FightingNode>();
					List<string> nodeIds = _serverEvent != null && _serverEvent.NodeList != null ? _serverEvent.NodeList : new List<string>();
					foreach (Entity entity in ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEventNodes(nodeIds))
					{
						if (entity.GetComponent<FightingNodeData>() != null)
						{
							_fightingNodes.Add(new FightingNode(entity));
						}
					}
				}
				return _fightingNodes;
			}
		}

		public FightingNode GetFightingNode(string nodeId)
		{
			return FightingNodes.Find(n => n.Id == nodeId);
		}

		// The nodes a deck chosen for the node goes to: the node, or every node of an event of one deck
		public string[] GetDeckAssignNodes(string nodeId)
		{
			if (Data.DeckAssignType == EventDeckAssignType.PerEvent)
			{
				return FightingNodes.ConvertAll(n => n.Id).ToArray();
			}
			return new string[] { nodeId };
		}

		// The deck and planeswalker chosen for the encounter, on it and on the nodes they go to
		public void AssignDeck(Encounter encounter, Deck deck, Planeswalker planeswalker)
		{
			encounter.SelectedDeck = deck;
			encounter.SelectedPlaneswalker = planeswalker;
			foreach (string nodeId in GetDeckAssignNodes(encounter.Id))
			{
				FightingNode node = GetFightingNode(nodeId);
				if (node != null)
				{
					node.AssignedDeck = deck;
					node.AssignedPlaneswalker = planeswalker;
				}
			}
		}

		// The deck chosen with the deck it was made from (none: itself), with the deck's planeswalker
		public void AssignDeck(Encounter encounter, Deck deck, Deck sourceDeck)
		{
			if (sourceDeck != null)
			{
				deck.OverrideSourceDeck(sourceDeck);
			}
			AssignDeck(encounter, deck, deck.GetPlaneswalker());
		}

		public GameEventDisplayData DisplayData
		{
			get { return Data.DisplayData; }
		}

		public string Background
		{
			get { return DisplayData.Background; }
		}

		public GameEventSubType EventSubType
		{
			get { return Data.SubType; }
		}

		public SeriesType SerieType
		{
			get { return Data.SerieType; }
		}

		// Joining it costs the player its cost, in its currency
		public int Cost
		{
			get { return Data.Cost; }
		}

		public string CostCurrency
		{
			get { return Data.CostCurrency; }
		}

		public bool PayToJoin
		{
			get { return Cost > 0; }
		}

		// The player meets the conditions of joining it
		public bool AreConditionMet()
		{
			return MTGPQ.Utilities.GameUtility.IsPlayerObjectiveUnlocked(ApplicationContextProxy.UserProfile, Data.Conditions);
		}

		public List<SegmentData> VisibleSegments
		{
			get { return Data.VisibleSegments; }
		}

		public int UpdateInterval
		{
			get { return Data.UpdateInterval; }
		}

		public bool IsLegacy
		{
			get { return Data.IsLegacy; }
		}

		public bool IsBonusReward
		{
			get { return Data.IsBonusReward; }
		}

		// The players of the player's room
		public int TotalPlayer
		{
			get { return NumberOfPLayerInRoom; }
		}

		// The health left of an event ended by health, in percent: its health less the score dealt
		public int ScorePercentRemaining
		{
			get { return Data.Health > 0 ? UnityEngine.Mathf.Clamp(100 - Score * 100 / Data.Health, 0, 100) : 100; }
		}

		// The player was shown the rewards of the progression
		public bool ProgressionClaimed { get; set; }

		// The dates of the phases of an event of phases (duel decks), as the server lists them
		public long ExtraDate1
		{
			get { return _serverEvent.ExtraDate1; }
		}

		public long ExtraDate2
		{
			get { return _serverEvent.ExtraDate2; }
		}

		// The event has objectives of players' guilds; the player's guild may enter it
		public bool IsCoalizationEvent()
		{
			return HasGuildObjectives(false);
		}

		public bool PlayerCanEnterCoalizationEvent()
		{
			return ApplicationContextProxy.UserProfile.PlayerGuild != null && AreConditionMet();
		}

		public bool HasPersonnalObjectives(bool bCurrentTierOnly)
		{
			return GetProgressionObjectives(bCurrentTierOnly).Count > 0 || GetCompetitionObjectives(bCurrentTierOnly).Count > 0;
		}

		public bool HasGuildObjectives(bool bCurrentTierOnly)
		{
			return GetGuildProgressionObjectives(bCurrentTierOnly).Count > 0 || GetGuildCompetitionObjectives(bCurrentTierOnly).Count > 0;
		}

		public bool HasScoreObjectives()
		{
			return GetProgressionObjectives().Count > 0;
		}

		// Its objectives differ by the player's tier
		public bool HasTierObjectives()
		{
			return Objectives.Exists(o => o.Conditions != null && o.Conditions.Exists(c => c.ObjectiveType == ObjectiveType.Tier));
		}

		// The competition objective of the bracket of ranks the rank is in
		public EncounterObjective GetBracket(int rank)
		{
			return GetRankObjective(GetCompetitionObjectives(), ObjectiveType.LeaderboardRank, rank);
		}

		public EncounterObjective GetGuildBracket(int rank)
		{
			return GetRankObjective(GetGuildCompetitionObjectives(), ObjectiveType.GuildEventLeaderboardRank, rank);
		}

		private static EncounterObjective GetRankObjective(List<EncounterObjective> objectives, ObjectiveType type, int rank)
		{
			return objectives.Find(o => o.Conditions.Exists(c => c.ObjectiveType == type && c.Value.Value < rank && rank <= c.Value.Max));
		}

		// The duel decks' team display data of the event's team at the index
		public TeamDisplayData GetTeamDisplayData(int index)
		{
			return index >= 0 && index < Data.Teams.Count ? ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEventTeam(Data.Teams[index]) : null;
		}

		// The objectives rewarding the player's team for the event's result
		public List<EncounterObjective> GetDuelDecksWinObjectives()
		{
			return GetDuelDecksWinObjectives(GetTeam());
		}

		public List<EncounterObjective> GetDuelDecksLoseObjectives()
		{
			return GetDuelDecksLoseObjectives(GetTeam());
		}

		// The encounter whose objectives unlock the encounter: the one the server lists before it (none for the first)
		public Encounter GetUnlockingEncounter(string encounterId)
		{
			int index = Encounters.FindIndex(e => e.Id == encounterId);
			return index > 0 ? Encounters[index - 1] : null;
		}

		// The encounters whose unlocking encounter has all its objectives completed are unlocked
		public void CheckUnlock()
		{
			foreach (Encounter encounter in Encounters)
			{
				Encounter unlocking = GetUnlockingEncounter(encounter.Id);
				if (!encounter.Unlocked && unlocking != null && unlocking.ObjectiveCount > 0 && unlocking.CompletedObjectiveCount == unlocking.ObjectiveCount)
				{
					encounter.Info.Unlocked = true;
				}
			}
		}
	}
}
