/*
 * Counts ability uses by the player in each turn's battle log, summing each matching entry's
 * Stack. Nonzero turn counts are stored in the shared MissionProgress. Progress and completion use
 * the running total across turns. IsEntrySatisfied selects which ability uses count, and here that
 * means uses with no source card. Subclasses override that check to count a different kind of use.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.UseLoyaltyAbility)]
	public class UseLoyaltyAbilityMission : MissionBase
	{
		/// <summary>
		/// Reads the stored total only, so GetProgress must have been fed each turn first. An
		/// encounter must also be present.
		/// </summary>
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null && pObjectiveCondition.Value.Check(pMissionProgress.GetTotalProgress()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Feeding the same turn twice does not double count. For example, entries with Stack 1 and
		/// 2 on turn 2 record 3, and repeating turn 2 still leaves 3, because AddProgress keeps the
		/// higher value.
		/// </summary>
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
							Card eCard = null;
							bool bSatisfies = false;
							if(eLog.EntryType == BattleLogEntryType.AbilityUse && eLog.SourcePlayer == pPlayerController.Player)
							{
								bSatisfies = IsEntrySatisfied(eLog);
							}
							if(bSatisfies)
							{
								iProgress += eLog.Stack;
							}
						}
					}
				}
	
				// Turns with nothing counted add no record.
				if(iProgress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, iProgress);
				}
				// The value returned is the total across all turns, not this turn's count. Without
				// a battle log turn the method returns 0.
				iProgress = pMissionProgress.GetTotalProgress();
			}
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

		/// <summary>
		/// Only ability-use entries from the player reach this filter.
		/// </summary>
		protected virtual bool IsEntrySatisfied(BattleLogEntry pLog)
		{
			return pLog.SourceCard == null;
		}
	}
}
