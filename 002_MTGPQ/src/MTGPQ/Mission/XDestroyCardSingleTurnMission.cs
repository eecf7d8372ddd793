/*
 * Counts filtered cards destroyed in a turn that are not owned by the controller's player, records
 * the count against the turn and reports MissionProgress.MaxProgress. IsComplete tests that same
 * MaxProgress against the condition, so it reflects only turns already passed through GetProgress.
 * Unlike the single-fight variant, ownership is compared with the controller's player no matter
 * who destroyed the card, and human ownership is not checked.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XDestroyCardSingleTurn })]
    public class XDestroyCardSingleTurnMission : MissionBase{

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            bool returnValue = false;
            // Completion is false whenever the condition, its value or the encounter is missing.
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null) {

                returnValue = pObjectiveCondition.Value.Check(pMissionProgress.MaxProgress);

            }
            
            return returnValue;
        }
        
        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition){
            
            int totalDestroyed = 0;

            // With no phase list the method returns 0 and leaves stored progress unchanged.
            if (pBattleLogTurn.Phases != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    if (phase.Entries != null) {
                        foreach (BattleLogEntry entry in phase.Entries) {
                            if (entry.EntryType != BattleLogEntryType.CardDestroyed) {
                                continue;
                            }

                            MTGPQ.Model.Card card = entry.TargetCard;
                            // Each CardDestroyed entry adds one when its target passes the filter
                            // and belongs to someone other than the player; Stack is not applied.
                            if (SatisfiesFilter(card, pObjectiveCondition) && !HasSameOwner(card, pPlayerController.Player)) {
                                totalDestroyed++;
                            }
                        }
                    }
                }
                if (totalDestroyed > 0) {
                    pMissionProgress.AddProgress(pBattleLogTurn.Turn, totalDestroyed);
                }
                // The stored MaxProgress replaces this turn's count as the return value.
                totalDestroyed = pMissionProgress.MaxProgress;
            }
            
            return totalDestroyed;
        }

        public override int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            
            int maxProgress = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                maxProgress = pObjectiveCondition.Value.Value;
            }
            return maxProgress;
        }

        public override bool IsIncremental() {
            return true;
        }
    }
}
