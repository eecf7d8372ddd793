/*
 * Mission whose progress and completion read the GameStats XSupportCast counter directly. It
 * stores nothing in MissionProgress and ignores the battle log. The objective's Value gives the
 * target, and completion passes the counter to that value's Check.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
    [MissionResolver(new ObjectiveType[] { ObjectiveType.XSupportCast })]
    public class XSupportCastMission : IMissionBase
    {
        public XSupportCastMission()
        {

        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;
            // No encounter is required, only stats and a condition with a value.
            if (pGameStats != null
            && pObjectiveCondition != null
            && pObjectiveCondition.Value != null)
            {
                _result = pObjectiveCondition.Value.Check(pGameStats.XSupportCast);
            }
            return _result;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
			int _result = 0;
			// Null stats read as zero progress.
			if (pGameStats != null)
			{
				_result = pGameStats.XSupportCast;
			}
			return _result;
		}

		public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int _result = 0;
			// A missing condition or missing value gives a target of 0.
			if (pObjectiveCondition != null
				&& pObjectiveCondition.Value != null)
			{
				_result = pObjectiveCondition.Value.Value;
			}
			return _result;
		}

		public bool IsIncremental()
        {
            return true;
        }
    }
}
