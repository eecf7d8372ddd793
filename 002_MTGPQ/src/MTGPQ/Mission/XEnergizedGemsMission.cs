/*
 * Supplies the XEnergizedGems counter from GameStats as the value GameStatsBaseMission scores for
 * the energized-gems objective.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.xEnergizedGems })]
    public class XEnergizedGemsMission : GameStatsBaseMission {

        public override int GetGameStatsValue(GameStats pGameStats) {
            return pGameStats.XEnergizedGems;
        }
    }
}
