/*
 * Counts cards the player casts during a match. It sums the Stack of CardCast entries whose source
 * card passes SatisfiesFilter and is owned by the player. Each turn's nonzero count is stored in
 * MissionProgress, and completion checks the total across turns against the condition's
 * comparison. For example, two matching casts on turn 1 and one on turn 2, each with Stack 1,
 * report 2 and then 3.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.XCastCardSingleFight)]
	public class XCastCardSingleFightMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null && pObjectiveCondition.Value.Check(pMissionProgress.GetTotalProgress()))
			{
				return true;
			}
			return false;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iProgress = 0;
			if(pBattleLogTurn != null && pBattleLogTurn.Phases != null)
			{
				foreach(BattleLogPhase ePhase in pBattleLogTurn.Phases)
				{
					if(ePhase.Entries != null)
					{
						foreach(BattleLogEntry eLog in ePhase.Entries)
						{
							if(eLog.EntryType == BattleLogEntryType.CardCast)
							{
								Card eCard = eLog.SourceCard;
								// The card filter runs first. A null source card can pass it when
								// no criteria are set, but it then fails HasSameOwner.
								if(SatisfiesFilter(eCard, pObjectiveCondition) && HasSameOwner(eCard, pPlayerController.Player))
								{
									iProgress += eLog.Stack;
								}
							}
						}
					}
				}
				if(iProgress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, iProgress);
				}
			}
			// After recording, the stored total already includes this turn, so this normally
			// equals the total. Without a battle log turn it returns the stored total.
			iProgress = Mathf.Max(iProgress, pMissionProgress.GetTotalProgress());
			return iProgress;
		}

		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iMaxProgress = 0;
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null)
			{
				iMaxProgress = pObjectiveCondition.Value.Value;
			}
			return iMaxProgress;
		}

		public override bool IsIncremental()
		{
			return true;
		}
	}
}
