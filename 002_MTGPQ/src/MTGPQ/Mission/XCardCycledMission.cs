/*
 * Game-stats objective whose counter is the XCardsCycled total from GameStats.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.xCardsCycled)]
	public class XCardCycledMission : GameStatsBaseMission
	{
		public override int GetGameStatsValue(MTGPQ.Service.GameStats pGameStats)
		{
			return pGameStats.XCardsCycled;
		}
	}
}
