/*
 * Supplies GameStats.DamagesTaken as this objective's value to GameStatsBaseMission.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XDamageTaken)]
	public class XDamageTakenMission : GameStatsBaseMission
	{
		public override int GetGameStatsValue(Service.GameStats pGameStats)
		{
			return pGameStats.DamagesTaken;
		}
	}
}
