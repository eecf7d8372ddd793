/*
 * Resolves the single-win objective from the battle log. Each turn it looks for a WinGame entry
 * targeting the player, records 1 for that turn if found and 0 otherwise. Both progress and
 * completion read MaxProgress, so once any turn has recorded a win the objective stays complete
 * until MissionRunner discards the record. The maximum is fixed at one win, and the objective is
 * not incremental.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.Win)]
	public class WinGameMission : IMissionBase
	{
		#region Constants

		private const int NUM_WINS = 1;

		#endregion
		
		#region IMissionBase interface

		public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			if(pMissionProgress != null)
			{
				return pMissionProgress.MaxProgress > 0;
			}
			return false;
		}

		public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			bool bFoundWin = false;
			if(pBattleLogTurn != null && pPlayerController != null && pPlayerController.Player != null)
			{
				foreach(BattleLogPhase ePhase in pBattleLogTurn.Phases)
				{
					foreach(BattleLogEntry eLog in ePhase.Entries)
					{
						if(eLog.EntryType == BattleLogEntryType.WinGame && eLog.TargetPlayer == pPlayerController.Player)
						{
							bFoundWin = true;
						}
					}
				}
			}

			// A zero is still recorded so the turn exists. AddProgress never lowers a stored
			// value, so a later zero for the same turn cannot erase a win.
			if(pBattleLogTurn != null)
			{
				if(bFoundWin)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, NUM_WINS);
				}
				else
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, 0);
				}
			}
			// Returns 0 or 1, because every recorded value is 0 or NUM_WINS.
			return pMissionProgress.MaxProgress;
		}

		public int GetMaxProgress(GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			return NUM_WINS;
		}

		public bool IsIncremental()
		{
			return false;
		}

		#endregion
	}
}
