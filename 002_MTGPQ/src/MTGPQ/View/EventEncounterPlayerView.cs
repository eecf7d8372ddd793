// Plain stand-in of a view: one side of an event encounter's panel, the player or the opponent (planeswalker, name, score, rank, level); no prefab or art here, it keeps what it is set.
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
	public class EventEncounterPlayerView : MonoBehaviour
	{
		public UnityEvent OnPlaneswalkerPressed = new UnityEvent();

		public Planeswalker Planeswalker { get; private set; }
		public string PlayerId { get; private set; }
		public string PlayerName { get; private set; }
		public int Score { get; private set; }
		public int Rank { get; private set; }
		public int Level { get; private set; }
		public bool Fetching { get; private set; }
		public bool ScoreVisible { get; private set; }

		public void Setup(Planeswalker pPlaneswalker, string sPlayerId, string sName, int iScore, int iRank)
		{
			Planeswalker = pPlaneswalker;
			PlayerId = sPlayerId;
			PlayerName = sName;
			Score = iScore;
			Rank = iRank;
		}

		// No one to show yet
		public void Setup()
		{
			Setup(null, string.Empty, string.Empty, -1, -1);
		}

		public void SetLevel(int iLevel)
		{
			Level = iLevel;
		}

		public void SetFetching(bool bFetching)
		{
			Fetching = bFetching;
		}

		public void SetScoreVisible(bool bVisible)
		{
			ScoreVisible = bVisible;
		}
	}
}
