using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XLoseCardSingleFight })]
    public class XLoseCardSingleFightMission : XLoseCardBaseMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.GetTotalProgress();
            return progressValue;
        }
    }
}
