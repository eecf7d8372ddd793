/*
 * Counts cards drawn by the controller's player in a turn, filtered by the condition and weighted
 * by Stack, records the sum against the turn in MissionProgress and reports a stored progress
 * figure. Two virtual hooks let subclasses change this: IsEntryTriggerType picks which log entries
 * count, and GetProgressValue picks the stored figure, MaxProgress here, that both GetProgress and
 * IsComplete read. Because IsComplete only reads stored progress, GetProgress must run for each
 * turn first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XDrawCardSingleTurn })]
    public class XDrawCardSingleTurnMission : MissionBase{

        public override int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            
            int maxProgress = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                maxProgress = pObjectiveCondition.Value.Value;
            }
            return maxProgress;
        }

        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int totalDrawn = 0;

            // A null turn skips the scan; each entry is first tested for trigger type and for a
            // source card owned by the player.
            if (pBattleLogTurn != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    foreach (BattleLogEntry entry in phase.Entries) {
                        if (IsEntryTriggerType(entry) && HasSameOwner(entry.SourceCard, pPlayerController.Player)) {
                            // Entries logged in the Untap phase of turn 1 are skipped, so they
                            // never count toward the objective.
                            if (pBattleLogTurn.Turn == 1 && phase.Phase == PhaseType.Untap) {
                                continue;
                            }

                            if (SatisfiesFilter(entry.SourceCard, pObjectiveCondition)) {
                                // Each matching entry adds its Stack, so an entry with Stack 3
                                // counts as three cards.
                                totalDrawn += entry.Stack;
                            }
                        }
                    }
                }
            }

            if (totalDrawn > 0) {
                pMissionProgress.AddProgress(pBattleLogTurn.Turn, totalDrawn);
            }
            // The returned value comes from GetProgressValue, letting subclasses report a
            // different stored figure.
            totalDrawn = GetProgressValue(pMissionProgress);
            
            return totalDrawn;
        }

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool returnValue = false;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null) {

                int progressValue = GetProgressValue(pMissionProgress);

                if (pObjectiveCondition.Value.Check(progressValue)) {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        public override bool IsIncremental() {
            return true;
        }

        // Default stored figure for single-turn scoring; the single-fight subclasses override it
        // to read GetTotalProgress.
        protected virtual int GetProgressValue(MissionProgress pMissionProgress) {
            return pMissionProgress.MaxProgress;
        }

        // Default trigger accepts only CardDrawn entries; subclasses override it to count other
        // card movements.
        protected virtual bool IsEntryTriggerType(BattleLogEntry pEntry) {
            return pEntry.EntryType == BattleLogEntryType.CardDrawn;
        }
    }
}
