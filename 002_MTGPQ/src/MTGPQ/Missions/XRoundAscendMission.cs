/*
 * Mission that records the turn number as progress for each turn in which ascend is not active,
 * then reports MissionProgress.MaxProgress. IsComplete passes that same MaxProgress to the
 * objective value's Check. GetProgress must therefore run each turn before completion is judged.
 */
using MTGPQ.Mission;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Missions
{
    [MissionResolver(new ObjectiveType[] { ObjectiveType.XRoundAscend })]
    public class XRoundAscendMission : IMissionBase
    {
        public XRoundAscendMission()
        {

        }
        public int GetMaxProgress(GameStats pGameStats, 
            MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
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

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats,
            BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            // Turn 0 and turns with ascend active record nothing. For example, reaching turn 6
            // without ascend active adds 6 under turn 6.
            if(pBattleLogTurn != null
                && pBattleLogTurn.Turn > 0
                && (!pPlayerController.CardController.IsAscendActive()))
            {
                pMissionProgress.AddProgress(pBattleLogTurn.Turn, pBattleLogTurn.Turn);
            }
            // The stored value is returned even when nothing was recorded this turn.
            return pMissionProgress.MaxProgress;
        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;

            // Completion also requires an encounter.
            if (pObjectiveCondition != null
                && pObjectiveCondition.Value != null
                && pEncounter != null)
            {
                int _totalProgress = pMissionProgress.MaxProgress;
                _result = pObjectiveCondition.Value.Check(_totalProgress);
            }

            return _result;
        }

        public bool IsIncremental()
        {
            return true;
        }

    }
}
