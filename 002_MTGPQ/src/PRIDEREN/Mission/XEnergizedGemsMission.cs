using UnityEngine;

using PRIDEREN.Data;
using PRIDEREN.Service;

namespace PRIDEREN.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.xEnergizedGems })]
    public class XEnergizedGemsMission : GameStatsBaseMission {

        public override int GetGameStatsValue(GameStats pGameStats) {
            return pGameStats.XEnergizedGems;
        }
    }
}
