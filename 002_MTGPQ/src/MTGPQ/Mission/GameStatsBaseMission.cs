/*
 * Base for objectives whose progress is a single counter read from the match statistics. A
 * subclass supplies that counter through GetGameStatsValue. Progress returns the counter as it
 * stands, completion tests it against the condition's Value comparison, and the maximum is that
 * comparison's Value. No per-turn MissionProgress history is kept, so the reported progress
 * follows the stats object directly.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
	public abstract class GameStatsBaseMission : IMissionBase
	{
		#region IMissionBase interface

		public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			bool bComplete = false;
			if(pObjectiveCondition.Value != null && pGameStats != null)
			{
				// Completion is decided only by the current counter. For example, a counter of 4
				// against a comparison whose Value is 5 gives whatever that Check returns for 4.
				bComplete = pObjectiveCondition.Value.Check(GetGameStatsValue(pGameStats));
			}
			return bComplete;
		}

		public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iProgress = 0;
			if(pGameStats != null)
			{
				iProgress = GetGameStatsValue(pGameStats);
			}
			return iProgress;
		}

		public int GetMaxProgress(GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iMaxProgress = 0;
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null)
			{
				iMaxProgress = pObjectiveCondition.Value.Value;
			}
			return iMaxProgress;
		}

		public bool IsIncremental()
		{
			return true;
		}

		/// <summary>
		/// Subclasses return their counter here. The base calls it only after confirming the stats
		/// object is non-null.
		/// </summary>
		public abstract int GetGameStatsValue(MTGPQ.Service.GameStats pGameStats);

		#endregion
	}
}
