/*
 * Reuses the single-turn draw mission's log scan and completion check, but reports and judges
 * progress by MissionProgress.GetTotalProgress instead of MaxProgress.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XDrawCardSingleFight })]
    public class XDrawCardSingleFightMission : XDrawCardSingleTurnMission {

        protected override int GetProgressValue(MissionProgress pMissionProgress){

            int progressValue = pMissionProgress.GetTotalProgress();
            return progressValue;
        }
    }
}
