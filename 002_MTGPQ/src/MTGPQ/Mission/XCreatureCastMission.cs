/*
 * Resolves the XCreatureCast objective from the running GameStats counter alone. Progress is
 * GameStats.XCreatureCast, completion is the condition's Check on that counter, and the target is
 * the condition's Value. The battle log and MissionProgress arguments are ignored.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XCreatureCast)]
	public class XCreatureCastMission : IMissionBase
	{
		public bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pGameStats != null) &&
				(pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null))
			{
				completed = pObjectiveCondition.Value.Check(pGameStats.XCreatureCast);
			}

			return completed;
		}

		public int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if (pGameStats != null)
			{
				// Without GameStats, progress stays 0.
				progress = pGameStats.XCreatureCast;
			}

			return progress;
		}

		public int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			int maxProgress = 0;

			if ((pObjectiveCondition != null) && (pObjectiveCondition.Value != null))
			{
				maxProgress = pObjectiveCondition.Value.Value;
			}

			return maxProgress;
		}

		public bool IsIncremental()
		{
			return true;
		}
	}
}
