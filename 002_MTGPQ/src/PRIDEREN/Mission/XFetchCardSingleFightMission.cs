using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XFetchCardSingleFight })]
    public class XFetchCardSingleFightMission : XFetchCardSingleTurnMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.GetTotalProgress();
            return progressValue;
        }
    }
}
