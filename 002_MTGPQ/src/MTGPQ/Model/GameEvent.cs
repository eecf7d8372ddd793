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

		// The score the last fight of the event earned, and the player's rank before it
		public int ScoreGain { get; set; }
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
	}
}
