/*
 * Scores a damage-to-creatures objective by scanning one turn's battle log for damage and combat
 * entries whose target is a creature, and summing the damage credited to the controller's player's
 * filtered cards. GetProgress records a positive sum against the turn in MissionProgress and then
 * returns its MaxProgress. IsComplete tests that same MaxProgress against the condition, so it
 * sees only what earlier GetProgress calls recorded. GetMaxProgress reports the condition's target
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XDealTotalDamageCreatureSingleTurn })]
    public class XDealTotalDamageCreatureSingleTurnMission : MissionBase{

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            // A missing condition, condition value or encounter makes the mission incomplete
            // whatever progress is stored.
            if (pObjectiveCondition == null || pObjectiveCondition.Value == null || pEncounter == null) {
                return false;
            }

            int totalDamage = pMissionProgress.MaxProgress;
            if (!pObjectiveCondition.Value.Check(totalDamage)) {
                return false;
            }
            return true;
        }
        
        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition){
            int totalDamage = 0;

            if (pBattleLogTurn.Phases != null) {
                foreach (BattleLogPhase phase in pBattleLogTurn.Phases) {
                    if (phase.Entries != null) {
                        foreach (BattleLogEntry entry in phase.Entries) {
                            // Only DealDamage and Combat entries carry the damage figures counted
                            // here; every other entry type is skipped.
                            if (entry.EntryType != BattleLogEntryType.DealDamage && entry.EntryType != BattleLogEntryType.Combat) {
                                continue;
                            }
                            MTGPQ.Model.Card attacker = entry.SourceCard;
                            MTGPQ.Model.Card defender = entry.TargetCard;
                            // Damage counts only when it lands on a creature, so entries with no
                            // target card or a non-creature target are dropped before any
                            // ownership check.
                            if (defender == null || !defender.IsCreature) {
                                continue;
                            }
                            bool validMatch = SatisfiesFilter(attacker, pObjectiveCondition);
                            // Entries with a source player and positive TargetDamage take this
                            // branch: the damage counts once, not multiplied by Stack, and only if
                            // that source player is the controller's player.
                            if (validMatch && entry.SourcePlayer != null && entry.TargetDamage > 0) {
                                if (entry.SourcePlayer != pPlayerController.Player) {
                                    continue;
                                }
                                totalDamage += entry.TargetDamage;
                            }
                            else if (attacker != null) {
                                if (validMatch && HasSameOwner(attacker, pPlayerController.Player)) {
                                    if (entry.BlockerDamage > 0) {
                                        totalDamage += (entry.BlockerDamage * entry.Stack);
                                    }
                                    else if (entry.TargetDamage > 0) {
                                        totalDamage += (entry.TargetDamage * entry.Stack);
                                    }
                                }

                                // The targeted creature is filtered separately, so when it belongs
                                // to the player and passes the filter, the damage it dealt back
                                // (AttackerDamage times Stack) also counts.
                                validMatch = SatisfiesFilter(defender, pObjectiveCondition);
                                if (validMatch && HasSameOwner(defender, pPlayerController.Player) && entry.AttackerDamage > 0) {
                                    totalDamage += (entry.AttackerDamage * entry.Stack);
                                }
                            }
                        }
                    }
                }

                // A turn with no counted damage adds nothing, so stored progress is unchanged.
                if (totalDamage > 0) {
                    pMissionProgress.AddProgress(pBattleLogTurn.Turn, totalDamage);
                }
                // The return value is the stored MaxProgress, not this turn's sum; a turn with no
                // phase list returns 0 without touching progress.
                totalDamage = pMissionProgress.MaxProgress;
            }
            return totalDamage;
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
