using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Model
{
	/// <summary>
	/// A fight to play: its static entity and the player's progress on it, the opponent's planeswalker and deck, and the player's choice of planeswalker and deck
	/// </summary>
	public class Encounter
	{
		private Entity _entity;
		private EncounterInfo _info;
		private Planeswalker _opponentPlaneswalker;
		private Deck _opponentDeck;
		private List<EncounterTutorialEvent> _tutorialEvents;
		private List<EncounterSpecialRule> _specialRules;
		private List<EncounterObjective> _objectives;

		public static Encounter Create(Entity entity, EncounterInfo info, Planeswalker assignedPlaneswalker, Deck assignedDeck, GameEvent gameEvent, ServiceResponseEventMatch match)
		{
			Encounter encounter = new Encounter();
			encounter._entity = entity;
			encounter._info = info;
			encounter.SelectedPlaneswalker = assignedPlaneswalker;
			encounter.SelectedDeck = assignedDeck;
			encounter.GameEvent = gameEvent;
			encounter.Match = match;
			return encounter;
		}

		public string Id
		{
			get { return _entity.Id; }
		}

		public Entity Entity
		{
			get { return _entity; }
		}

		public EncounterInfo Info
		{
			get { return _info; }
		}

		public EncounterData Data
		{
			get { return _entity.GetComponent<EncounterData>(); }
		}

		public string PlaneswalkerColors
		{
			get { return _info.PlaneswalkerColors; }
		}

		public int CompletedCount
		{
			get { return _info.Completed; }
		}

		// The player can fight it: the server unlocked it, or its data has it unlocked from the start
		public bool Unlocked
		{
			get { return (_info != null && _info.Unlocked) || Data.DefaultUnlocked; }
		}

		// The player won it at least once
		public bool Completed
		{
			get { return _info != null && _info.Completed > 0; }
		}

		public int ObjectiveCount
		{
			get { return GetObjectives().Count; }
		}

		public int CompletedObjectiveCount
		{
			get { return GetObjectives().FindAll(o => o.Completed).Count; }
		}

		// The objective of winning the fight
		public EncounterObjective GetWinObjective()
		{
			return GetObjectives().Find(o => o.Conditions != null && o.Conditions.Exists(c => c.ObjectiveType == ObjectiveType.Win));
		}

		// The opponent is another player, found by matchmaking
		public bool IsPvP
		{
			get { return IsMatchmakingOpponent(); }
		}

		/// <summary>
		/// The plane of the story mode holding the encounter; none outside the story mode
		/// </summary>
		public Plane Plane
		{
			get
			{
				return ApplicationContextProxy.UserProfile.Progression.GetPlanes().Find(p => p.GetEncounters().Exists(e => e.Id == Id));
			}
		}

		public OpponentData OpponentData
		{
			get { return _entity.GetComponent<OpponentData>() ?? new OpponentData(); }
		}

		public bool IsMatchmakingOpponent()
		{
			return OpponentData.Type == OpponentType.Matchmaking;
		}

		// The objectives the encounter's data names (components of its entity), with the player's progress on each
		public List<EncounterObjective> GetObjectives()
		{
			if (_objectives == null)
			{
				_objectives = new List<EncounterObjective>();
				List<string> refs = Data.ObjectivesRef != null ? Data.ObjectivesRef : new List<string>();
				foreach (string objectiveRef in refs)
				{
					ObjectiveData data = ComponentManager.Instance.GetComponent(objectiveRef) as ObjectiveData;
					ObjectiveInfo info = _info != null && _info.Objectives != null ? _info.Objectives.Find(o => o.Id == objectiveRef) : null;
					if (data != null && ((data.Conditions != null && data.Conditions.Count > 0) || info != null))
					{
						EncounterObjective objective = EncounterObjective.Create(data, info);
						objective.Encounter = this;
						_objectives.Add(objective);
					}
				}
			}
			return _objectives;
		}

		public Planeswalker SelectedPlaneswalker { get; set; }
		public Deck SelectedDeck { get; set; }
		public GameEvent GameEvent { get; private set; }
		public ServiceResponseEventMatch Match { get; private set; }

		public bool IsPartOfAnEvent
		{
			get { return GameEvent != null; }
		}

		/// <summary>
		/// The next encounter on the same plane; null after the last
		/// </summary>
		public Encounter Next
		{
			get
			{
				foreach (Plane plane in ApplicationContextProxy.UserProfile.Progression.GetPlanes())
				{
					List<Encounter> encounters = plane.GetEncounters();
					int index = encounters.FindIndex(e => e.Id == Id);
					if (index >= 0)
					{
						return index + 1 < encounters.Count ? encounters[index + 1] : null;
					}
				}
				return null;
			}
		}

		public bool IsTutorial
		{
			get { return Data.IsTutorial; }
		}

		/// <summary>
		/// The steps of the encounter's tutorial, from its data, in order
		/// </summary>
		public List<EncounterTutorialEvent> GetTutorialEvents()
		{
			if (_tutorialEvents == null)
			{
				_tutorialEvents = new List<EncounterTutorialEvent>();
				IEncounterDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();
				foreach (string sRef in Data.TutorialEventsRef)
				{
					EncounterTutorialEvent tutorialEvent = EncounterTutorialEvent.Create(database.GetEncounterTutorialEvent(sRef));
					tutorialEvent.Encounter = this;
					_tutorialEvents.Add(tutorialEvent);
				}
			}
			return _tutorialEvents;
		}

		/// <summary>
		/// The special rules of the fight, from the encounter's data
		/// </summary>
		public List<EncounterSpecialRule> GetSpecialRules()
		{
			if (_specialRules == null)
			{
				_specialRules = new List<EncounterSpecialRule>();
				IEncounterDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();
				foreach (string sRef in Data.SpecialRulesRef)
				{
					EncounterSpecialRule rule = new EncounterSpecialRule(database.GetEncounterSpecialRule(sRef));
					rule.Encounter = this;
					_specialRules.Add(rule);
				}
			}
			return _specialRules;
		}

		// The encounter's special rule of that type; none if it has none
		public EncounterSpecialRule GetSpecialRuleByType(EncounterSpecialRulesType type)
		{
			return GetSpecialRules().Find(r => r.Data.SpecialRuleType == type);
		}

		public int TutorialIndex { get; set; }

		public EncounterTutorialEvent CurrentTutorial
		{
			get
			{
				List<EncounterTutorialEvent> events = GetTutorialEvents();
				return TutorialIndex < events.Count ? events[TutorialIndex] : null;
			}
		}

		public bool DoNotConsiderPlaneswalker
		{
			get { return Data.DoNotConsiderPlaneswalker; }
		}

		/// <summary>
		/// The opponent's planeswalker, from the encounter's data
		/// </summary>
		public Planeswalker OpponentPlaneswalker
		{
			get
			{
				if (_opponentPlaneswalker == null)
				{
					PlaneswalkerInfo info = Data.Planeswalker;
					Entity pwEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(info.StaticId);
					_opponentPlaneswalker = new Planeswalker(pwEntity, info, false);
				}
				return _opponentPlaneswalker;
			}
		}

		public Deck OpponentDeck
		{
			get
			{
				if (_opponentDeck == null)
				{
					DeckInfo info = Data.Deck;
					_opponentDeck = new Deck(ApplicationContextProxy.StaticDatabaseLocator.Get<IDeckDatabase>().GetDeck(info.StaticId), info);
				}
				return _opponentDeck;
			}
		}
	
		// The fight's recording
		// The names of the resolvers the opponent's AI decides with: its gem swaps and planeswalker abilities (the AI's own), its vanguard abilities (the encounter's data may name another)
		public string GetAIGemSwapResolver()
		{
			return "GemSwapResolver";
		}

		public string GetAIPlaneswalkerAbilitiesResolver()
		{
			return "PlaneswalkerAbilityResolver";
		}

		public string GetVanguardAbilityResolver()
		{
			return string.IsNullOrEmpty(Data.VanguardAbilityResolver) ? "VanguardAbilityResolver" : Data.VanguardAbilityResolver;
		}


		// A node of the map that only gives its reward: its objectives are reward-node objectives
		public bool IsRewardNode()
		{
			return GetObjectives().Exists(o => o.Conditions != null && o.Conditions.Exists(c => c.ObjectiveType == ObjectiveType.RewardNode));
		}

		// A fight of the event against a player the server found, or a bot: the player's current planeswalker and deck
		// against the opponent's planeswalker (in the encounter's data) and that planeswalker's deck in the opponent's collection
		public static Encounter Create(Entity entity, EncounterInfo info, GameEvent gameEvent, PlayerInfo opponent)
		{
			UserProfile profile = ApplicationContextProxy.UserProfile;
			Encounter encounter = Create(entity, info, profile.CurrentPlaneswalker, profile.CurrentDeck, gameEvent, null);
			PlaneswalkerInfo planeswalker = opponent.Collection.Planeswalkers.Find(pw => pw.Id == opponent.CurrentPlaneswalker);
			DeckInfo deck = opponent.Collection.Decks.Find(d => d.PlaneswalkerId == planeswalker.StaticId);
			if (deck != null)
			{
				encounter._opponentDeck = new Deck(string.IsNullOrEmpty(deck.StaticId) ? null : ApplicationContextProxy.StaticDatabaseLocator.Get<IDeckDatabase>().GetDeck(deck.StaticId), deck);
			}
			return encounter;
		}

		// The level shown for the encounter, from its static data
		public int Level
		{
			get { return Data.Level; }
		}

		// The cards, planeswalkers and colors the player may fight it with
		public ElligibilityData Eligibility
		{
			get { return _entity.GetComponent<ElligibilityData>(); }
		}

		// Its team in a duel decks event: the team of its place among the event's matchmaking encounters (0: none)
		public int GetTeam()
		{
			TeamDisplayData team = GameEvent.GetTeamDisplayData(GameEvent.Encounters.FindAll(e => e.IsMatchmakingOpponent()).IndexOf(this));
			return team != null ? team.TeamNumber : 0;
		}

		// The event's other teams
		public List<int> GetOpponentsTeams()
		{
			List<int> teams = new List<int>();
			for (int i = 0; i < GameEvent.GetTeamCount(); ++i)
			{
				TeamDisplayData team = GameEvent.GetTeamDisplayData(i);
				if (team != null && team.TeamNumber != GetTeam())
				{
					teams.Add(team.TeamNumber);
				}
			}
			return teams;
		}

		// The rewards of a fight of the encounter lost, from its data
		public List<RewardData> RewardsOnLost
		{
			get { return ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>().GetEncounterReward(Data.RewardsOnLostRef).Rewards; }
		}
	}
}
