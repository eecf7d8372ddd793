using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XDrawCardSingleFight })]
    public class XDrawCardSingleFightMission : XDrawCardSingleTurnMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress){

            int progressValue = pMissionProgress.GetTotalProgress();
            return progressValue;
        }
    }
}
