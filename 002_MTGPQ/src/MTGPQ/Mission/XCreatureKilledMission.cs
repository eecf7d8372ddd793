/*
 * Supplies GameStats.XCreatureKilled as this objective's value to GameStatsBaseMission.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XCreatureKilled)]
	public class XCreatureKilledMission : GameStatsBaseMission
	{
		public override int GetGameStatsValue(Service.GameStats pGameStats)
		{
			return pGameStats.XCreatureKilled;
		}
	}
}
