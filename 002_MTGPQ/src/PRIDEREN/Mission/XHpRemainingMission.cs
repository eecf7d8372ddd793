using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XHpRemaining })]
    public class XHpRemainingMission : IMissionBase{

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, PRIDEREN.Controller.PlayerController pPlayerController, PRIDEREN.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            bool returnValue = false;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null && pPlayerController != null) {

                int hpRemaining = pPlayerController.Player.Planeswalker.CurrentHp;
                returnValue = pObjectiveCondition.Value.Check(hpRemaining);
            }
            return returnValue;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, PRIDEREN.Controller.PlayerController pPlayerController, PRIDEREN.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            int planeswalkerHpRemaining = 0;
            if (pPlayerController != null && pPlayerController.Player.Planeswalker != null) {
                planeswalkerHpRemaining = pPlayerController.Player.Planeswalker.CurrentHp;
            }

            return planeswalkerHpRemaining;
        }

        public int GetMaxProgress(GameStats pGameStats, PRIDEREN.Controller.PlayerController pPlayer, PRIDEREN.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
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
