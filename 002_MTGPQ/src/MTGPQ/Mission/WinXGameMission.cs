/*
 * Measures how many times the encounter has been completed, using the encounter's CompletedCount
 * for both progress and the completion Check. The maximum is the comparison's Value. No
 * MissionProgress is used. Without an encounter, progress is 0 and the objective is not complete;
 * without a condition Value, the maximum is 0.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.WinXGame)]
	public class WinXGameMission : IMissionBase
	{
		#region IMissionBase interface

		public bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			bool bComplete = false;
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null)
			{
				bComplete = pObjectiveCondition.Value.Check(pEncounter.CompletedCount);
			}
			return bComplete;
		}

		public int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iProgress = 0;
			if(pEncounter != null)
			{
				iProgress = pEncounter.CompletedCount;
			}
			return iProgress;
		}

		public int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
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
			return false;
		}

		#endregion
	}
}
