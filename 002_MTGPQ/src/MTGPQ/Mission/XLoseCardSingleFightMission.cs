/*
 * Resolves the lose-card objective for a single fight, reporting progress as the total stored
 * across all turns.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XLoseCardSingleFight })]
    public class XLoseCardSingleFightMission : XLoseCardBaseMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress) {
            int progressValue = pMissionProgress.GetTotalProgress();
            return progressValue;
        }
    }
}
