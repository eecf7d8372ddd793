/*
 * Scores an objective against a named counter in the GameStats XEvergreen dictionary, looked up by
 * the condition's EvergreenVar key, rather than against MissionProgress or the battle log.
 * IsComplete and GetProgress both read the counter directly on each call, so no per-turn recording
 * is involved. GetMaxProgress returns the condition's target value.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XEvergreen })]
    public class XEvergreenMission : IMissionBase{

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {

            bool returnValue = false;

            // Completion is false when the condition, its value, the stats or the dictionary is
            // missing; the encounter is not consulted.
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pGameStats != null && pGameStats.XEvergreen != null) {
                int gameStatValue = 0;
                // A key absent from the dictionary is treated as 0 and still checked against the
                // condition.
                if (pGameStats.XEvergreen.ContainsKey(pObjectiveCondition.EvergreenVar)) {
                    gameStatValue = pGameStats.XEvergreen[pObjectiveCondition.EvergreenVar];
                }

                returnValue = pObjectiveCondition.Value.Check(gameStatValue);
            }
            return returnValue;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int gameStatValue = 0;
            // Any missing piece (condition, value, stats, dictionary or key) yields 0 progress.
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pGameStats != null && pGameStats.XEvergreen != null && pGameStats.XEvergreen.ContainsKey(pObjectiveCondition.EvergreenVar)) {
                gameStatValue = pGameStats.XEvergreen[pObjectiveCondition.EvergreenVar];
            }

            return gameStatValue;
        }

        public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int maxProgress = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                maxProgress = pObjectiveCondition.Value.Value;
            }
            return maxProgress;
        }

        public bool IsIncremental() {
            return true;
        }
    }
}
