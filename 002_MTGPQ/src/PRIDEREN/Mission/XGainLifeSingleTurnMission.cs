using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XGainLifeSingleTurn })]
    public class XGainLifeSingleTurnMission : XGainLifeBaseMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.MaxProgress;
            return progressValue;
        }
    }
}
