/*
 * Base for objectives judged from the user profile rather than from a match. Every in-match method
 * reports zero progress, zero maximum, not complete and not incremental. MissionRunner reaches
 * these resolvers only through IsCompleteByProfile after a cast. Subclasses override that method,
 * and the default here returns false.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	public abstract class ProfileMissionBase : MissionBase
	{
		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			return 0;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			return 0;
		}

		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			return false;
		}

		public override bool IsIncremental()
		{
			return false;
		}

		public virtual bool IsCompleteByProfile(UserProfile pUserProfile, ObjectiveCondition pObjectiveCondition)
		{
			return false;
		}
	}
}
