/*
 * Counts the creatures the human player destroys across a fight's battle-log turns and checks the
 * objective against that tally. GetProgress scans each turn's log, stores that turn's kills in the
 * shared MissionProgress and returns the running total. IsComplete and GetMaxProgress both read
 * the same condition value, for the check and for the target.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XKillAnyCreatureSingleFight })]
    public class XKillAnyCreatureSingleFight : MissionBase{

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            // Completion needs a condition with a value and an encounter. The value's Check then
            // decides on the total stored across all turns, not on the latest turn alone.
            if (pObjectiveCondition == null || pObjectiveCondition.Value == null || pEncounter == null || !pObjectiveCondition.Value.Check(pMissionProgress.GetTotalProgress())) {
                return false;
            }

            return true;
        }

        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int totalDestroyed = 0;

            if (pBattleLogTurn != null && pBattleLogTurn.Phases != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    if (phase.Entries != null) {
                        foreach (BattleLogEntry entry in phase.Entries) {
                            if (entry.EntryType != BattleLogEntryType.CardDestroyed) {
                                continue;
                            }

                            MTGPQ.Model.Card card = entry.TargetCard;
                            // The killer defaults to the controller's player and is replaced by
                            // the entry's source player when the log names one.
                            MTGPQ.Model.Player playerWhoKilled = pPlayerController.Player;
                            bool killedByPlanewalker = entry.IsFromPlaneswalker;
                            MTGPQ.Model.Card sourceCard = entry.SourceCard;
                            if (entry.SourcePlayer != null) {
                                playerWhoKilled = entry.SourcePlayer;
                            }

                            bool isHumanPlayer = MTGPQ.Controller.GameController.Instance.GetHumanPlayer().Player == playerWhoKilled;
                            if (SatisfiesFilter(card, pObjectiveCondition) && isHumanPlayer) {
                                // A matching kill by the human counts only when the entry carries
                                // a source card or is marked as coming from a planeswalker.
                                if (sourceCard || killedByPlanewalker) {
                                    ++totalDestroyed;
                                }
                            }
                        }
                    }
                }

                // Only turns with at least one kill are recorded. For example, two qualifying
                // kills add 2 under this turn's number, and with 3 stored earlier the returned
                // total is 5.
                if (totalDestroyed > 0) {
                    pMissionProgress.AddProgress(pBattleLogTurn.Turn, totalDestroyed);
                }

                totalDestroyed = pMissionProgress.GetTotalProgress();
            }
            return totalDestroyed;
        }

        // The target is the condition value's number, or 0 when the condition or its value is
        // missing.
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
