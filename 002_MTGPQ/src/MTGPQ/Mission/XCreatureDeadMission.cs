/*
 * Resolves the XCreatureDead objective from GameStats.XCreatureDead. That counter is the progress,
 * the condition's Check on it decides completion, and the condition's Value is the target. None of
 * the overridden methods consult the turn log or MissionProgress.
 */
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XCreatureDead)]
	public class XCreatureDeadMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, 
			MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, 
			MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pGameStats != null) &&
				(pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null))
			{
				// Null GameStats or a missing condition value leaves the mission incomplete rather
				// than throwing.
				completed = pObjectiveCondition.Value.Check(pGameStats.XCreatureDead);
			}

			return completed;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, 
			MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if (pGameStats != null)
			{
				progress = pGameStats.XCreatureDead;
			}

			return progress;
		}

		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, 
			MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int maxProgress = 0;

			if ((pObjectiveCondition != null) && (pObjectiveCondition.Value != null))
			{
				maxProgress = pObjectiveCondition.Value.Value;
			}

			return maxProgress;
		}

		public override bool IsIncremental()
		{
			return true;
		}

		/// <summary>
		/// Returns true only for a MoveCard entry whose destination location is Exile. Any other
		/// entry type, or a move to another location, yields false. pEntry must not be null.
		/// </summary>
		protected bool IsCardExiled(BattleLogEntry pEntry) 
		{
			bool exiled = false;
			if (pEntry.EntryType == BattleLogEntryType.MoveCard &&
				pEntry.DestinationLocation == MTGPQ.Data.LocationType.Exile)
			{
				exiled = true;
			}
			return exiled;
		}
	}
}
