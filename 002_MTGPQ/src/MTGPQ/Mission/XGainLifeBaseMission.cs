/*
 * Sums life gained by the controller's player in a turn from LifeGained battle-log entries,
 * weighting each by Stack. It records the sum against the turn in MissionProgress and returns
 * whichever stored figure the subclass's GetProgressValue selects. IsComplete tests that same
 * figure against the condition, so it sees only turns already recorded by GetProgress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    public abstract class XGainLifeBaseMission : IMissionBase{

        /// <summary>
        /// Subclasses choose the stored progress figure that both GetProgress returns and
        /// IsComplete checks.
        /// </summary>
        protected abstract int GetProgressValue(MissionProgress pMissionProgress);

        public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int value = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                value = pObjectiveCondition.Value.Value;
            }
            return value;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int lifeGained = 0;

            if (pBattleLogTurn != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    foreach (BattleLogEntry entry in phase.Entries) {
                        // An entry counts only if it is a LifeGained entry that heals more than 0
                        // and targets this player; TargetHealed 2 with Stack 3 adds 6.
                        if (entry.EntryType == BattleLogEntryType.LifeGained && entry.TargetHealed > 0 && entry.TargetPlayer == pPlayerController.Player) {
                            lifeGained += (entry.TargetHealed * entry.Stack);
                        }
                    }
                }
            }
            // Zero gain records nothing, so turns without healing leave stored progress unchanged.
            if (lifeGained > 0) {
                pMissionProgress.AddProgress(pBattleLogTurn.Turn, lifeGained);
            }
            lifeGained = GetProgressValue(pMissionProgress);
            return lifeGained;
        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            bool returnValue = false;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null) {
                int progressValue = GetProgressValue(pMissionProgress);
                if (pObjectiveCondition.Value.Check(progressValue)) {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        public bool IsIncremental() {
            return true;
        }
    }
}
