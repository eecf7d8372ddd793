/*
 * Same counting as the loyalty mission, but only ability uses that carry a source card count.
 */
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.UseVanguardAbility)]
	public class UseVanguardAbilityMission : UseLoyaltyAbilityMission
	{
		protected override bool IsEntrySatisfied(BattleLogEntry pLog)
		{
			return pLog.SourceCard != null;
		}
	}
}
