/*
 * Selects MissionProgress.MaxProgress as the stored figure the shared life-gain mission returns
 * from GetProgress and tests in IsComplete.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XGainLifeSingleTurn })]
    public class XGainLifeSingleTurnMission : XGainLifeBaseMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.MaxProgress;
            return progressValue;
        }
    }
}
