/*
 * Mission whose progress and completion come straight from the GameStats XRound counter. It keeps
 * no per-turn state in MissionProgress and ignores the battle log. The objective's Value supplies
 * the target, and completion passes the counter to that value's Check.
 */
using MTGPQ.Mission;
using MTGPQ.Model;
using UnityEngine;
using MTGPQ.Service;
using static BattleLogEntry;
using MTGPQ.Data;

namespace MTGPQ.Mission
{
	[MissionResolver(new ObjectiveType[] { ObjectiveType.XRound })]
	public class XRoundMission: IMissionBase
    {
		public XRoundMission()
        {
            
        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;
            // Completion needs both an encounter and game stats. Without either it reports
            // incomplete, even when the counter would pass.
            if (pObjectiveCondition.Value != null
                && pEncounter != null
                && pGameStats != null)
            {
                _result = pObjectiveCondition.Value.Check(pGameStats.XRound);
            }
            return _result;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int _result = 0;
            // Null stats read as zero progress.
            if(pGameStats != null)
            {
                 _result = pGameStats.XRound;
            }
            
            return _result;
        }

        public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            // A missing condition or missing value gives a target of 0.
            int _result = 0;
            if (pObjectiveCondition != null
             && pObjectiveCondition.Value != null)
            {
                _result = pObjectiveCondition.Value.Value;
            }
            return _result;
        }

        public bool IsIncremental()
        {
            // Reported as incremental, although progress here is read fresh from the counter on
            // every call.
            return true;
        }
    }
}
