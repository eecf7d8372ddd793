/*
 * Tracks the most reinforcement gained by any single card within a turn. GetProgress sums the
 * Stack of CardGainReinforce entries for each target card that is owned by the controller's player
 * and passes the filter. It takes the largest per-card sum together with the stored MaxProgress
 * and records that for the turn. It then returns MissionProgress.MaxProgress, which IsComplete
 * checks against the condition.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Missions
{
	[MTGPQ.Mission.MissionResolver(MTGPQ.Data.ObjectiveType.XCountTargetReinforcements)]
	public class XCountTargetReinforcementsMission : MTGPQ.Mission.MissionBase
	{
		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int maxProgress = 0;
			if ((pObjectiveCondition != null) && (pObjectiveCondition.Value != null))
			{
				maxProgress = pObjectiveCondition.Value.Value;
			}
			return maxProgress;
		}

		public override int GetProgress(MTGPQ.Mission.MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			// Phases and each phase's Entries must be non-null here, since only the turn itself is
			// checked.
			if (pBattleLogTurn != null)
			{
				Dictionary<MTGPQ.Model.Card, int> dCardsReinforced = new Dictionary<MTGPQ.Model.Card, int>();

				foreach (BattleLogPhase battleLogPhase in pBattleLogTurn.Phases)
				{
					foreach (BattleLogEntry entry in battleLogPhase.Entries)
					{
						// Owner and filter are tested before the entry type, so they run for every
						// entry, including ones that are not reinforcements.
						bool isReinforceWhat = this.HasSameOwner(entry.TargetCard, pPlayerController.Player);
						isReinforceWhat = isReinforceWhat && this.SatisfiesFilter(entry.TargetCard, pObjectiveCondition);
						isReinforceWhat = isReinforceWhat && entry.EntryType == BattleLogEntryType.CardGainReinforce;

						if (isReinforceWhat)
						{
							this.GainReinforce(dCardsReinforced, entry.TargetCard, entry.Stack);
						}
					}
				}

				// Because this starts from the stored MaxProgress, a turn without matching entries
				// still records that existing value when it is above zero.
				int progress = pMissionProgress.MaxProgress;
				foreach (int reinforcement in dCardsReinforced.Values)
				{
					progress = Mathf.Max(progress, reinforcement);
				}

				if (progress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, progress);
				}
			}

			return pMissionProgress.MaxProgress;
		}

		public override bool IsComplete(MTGPQ.Mission.MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null) &&
				(pEncounter != null))
			{
				int targetProgress = pMissionProgress.MaxProgress;
				completed = pObjectiveCondition.Value.Check(targetProgress);
			}

			return completed;
		}

		public override bool IsIncremental()
		{
			return true;
		}

		/// <summary>
		/// Adds iReinforceCount to the card's running sum, creating the entry the first time the
		/// card appears. Reinforcements with Stack 1 and then 2 on one card give 3.
		/// </summary>
		private void GainReinforce(Dictionary<MTGPQ.Model.Card, int> dCardsReinforced, MTGPQ.Model.Card pTargetCard, int iReinforceCount)
		{
			if (dCardsReinforced.ContainsKey(pTargetCard))
			{
				dCardsReinforced[pTargetCard] += iReinforceCount;
			}
			else
			{
				dCardsReinforced.Add(pTargetCard, iReinforceCount);
			}
		}
	}
}
