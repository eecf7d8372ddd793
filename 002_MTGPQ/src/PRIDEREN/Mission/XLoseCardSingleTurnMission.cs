using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XLoseCardSingleTurn })]
    public class XLoseCardSingleTurnMission : XLoseCardBaseMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.MaxProgress;
            return progressValue;
        }
    }
}
