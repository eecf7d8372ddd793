/*
 * Scores an objective on the controller's planeswalker's current hit points, read live at call
 * time rather than from MissionProgress or the battle log. GetProgress returns that value,
 * IsComplete checks it against the condition, and GetMaxProgress returns the condition's target
 * value.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XHpRemaining })]
    public class XHpRemainingMission : IMissionBase{

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            bool returnValue = false;
            // Completion requires a condition with a value and a controller; the encounter and
            // stored progress are not consulted.
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pPlayerController != null) {

                int hpRemaining = pPlayerController.Player.Planeswalker.CurrentHp;
                returnValue = pObjectiveCondition.Value.Check(hpRemaining);
            }
            return returnValue;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int planeswalkerHpRemaining = 0;
            // Without a controller or a planeswalker, progress reads 0.
            if (pPlayerController != null && pPlayerController.Player.Planeswalker != null) {
                planeswalkerHpRemaining = pPlayerController.Player.Planeswalker.CurrentHp;
            }

            return planeswalkerHpRemaining;
        }

        public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayer, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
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
