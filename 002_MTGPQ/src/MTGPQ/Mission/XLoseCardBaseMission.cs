/*
 * Counts filtered cards the controller's player lost in a turn, either destroyed or exiled from
 * the battlefield, records the count against the turn in MissionProgress, and returns the stored
 * figure chosen by the subclass's GetProgressValue. IsComplete tests that same figure, so it
 * reflects only turns GetProgress has already recorded. IsCardDestroyed and IsCardExiled classify
 * each log entry and decide which card on it is inspected.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    public abstract class XLoseCardBaseMission : MissionBase{

        /// <summary>
        /// Subclasses pick the stored progress figure used by both GetProgress and IsComplete.
        /// </summary>
        protected abstract int GetProgressValue(MissionProgress pMissionProgress);

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            if (pObjectiveCondition == null || pObjectiveCondition.Value == null || pEncounter == null) {
                return false;
            }

            if (!pObjectiveCondition.Value.Check(GetProgressValue(pMissionProgress))) {
                return false;
            }

            return true;
        }

        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int totalLost = 0;

            // A null turn or phase list returns 0 and leaves stored progress alone.
            if (pBattleLogTurn != null && pBattleLogTurn.Phases != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    if (phase.Entries != null) {
                        foreach (BattleLogEntry entry in phase.Entries) {
                            MTGPQ.Model.Card card = null;
                            // Destroyed entries name the lost card as TargetCard while exile moves
                            // name it as SourceCard, so the card is read from a different field in
                            // each case.
                            if (IsCardDestroyed(entry)) {
                                card = entry.TargetCard;
                            }
                            else if (IsCardExiled(entry)) {
                                card = entry.SourceCard;
                            }

                            if (card != null) {
                                // Each loss counts once, without Stack, and only when the card
                                // passes the filter and belongs to the player.
                                if (SatisfiesFilter(card, pObjectiveCondition) && HasSameOwner(card, pPlayerController.Player)) {
                                    ++totalLost;
                                }
                            }
                        }
                    }
                }

                if (totalLost > 0) {
                    pMissionProgress.AddProgress(pBattleLogTurn.Turn, totalLost);
                }

                // Returns the subclass's stored figure rather than this turn's count.
                totalLost = GetProgressValue(pMissionProgress);
            }
            return totalLost;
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

        protected bool IsCardDestroyed(BattleLogEntry pEntry) {
            bool returnValue = false;
            if (pEntry.EntryType == BattleLogEntryType.CardDestroyed) {
                returnValue = true;
            }
            return returnValue;
        }

        protected bool IsCardExiled(BattleLogEntry pEntry) {
            bool returnValue = false;
            if (pEntry.EntryType == BattleLogEntryType.MoveCard) {
                // Only exiles of a card whose previous location was the battlefield count; exile
                // from any other prior location is ignored.
                if (pEntry.DestinationLocation == LocationType.Exile && pEntry.SourceCard.PreviousLocation == LocationType.Battlefield) {
                    returnValue = true;
                }
            }
            return returnValue;
        }
    }
}
