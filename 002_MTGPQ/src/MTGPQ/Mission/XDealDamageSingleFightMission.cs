/*
 * Counts damage dealt by the controller's side across a fight. On each turn, GetProgress sums
 * damage from DealDamage and Combat entries whose source card passes the filter and belongs to the
 * controller's player. It adds that sum to MissionProgress under the turn and returns
 * GetTotalProgress. IsComplete tests that same total against the condition.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XDealDamageSingleFight)]
	public class XDealDamageSingleFightMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayer, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null) &&
				(pEncounter != null))
			{
				// Completion is tested against GetTotalProgress, the same figure GetProgress
				// returns.
				completed = pObjectiveCondition.Value.Check(pMissionProgress.GetTotalProgress());
			}

			return completed;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if (pBattleLogTurn != null && (null != pBattleLogTurn.Phases))
			{
				foreach (BattleLogPhase battleLogPhase in pBattleLogTurn.Phases)
				{
					if (null != battleLogPhase.Entries)
					{
						foreach (BattleLogEntry battleLogEntry in battleLogPhase.Entries)
						{
							if (battleLogEntry.EntryType == BattleLogEntryType.DealDamage || 
								battleLogEntry.EntryType == BattleLogEntryType.Combat)
							{
								MTGPQ.Model.Card sourceCard = battleLogEntry.SourceCard;
								bool satisfiesFilter = this.SatisfiesFilter(sourceCard, pObjectiveCondition);

								if (satisfiesFilter && this.HasSameOwner(sourceCard, pPlayerController.Player))
								{
									// Blocker damage takes precedence over attacker damage, but
									// target damage is added on top of either. With Stack 1,
									// BlockerDamage 2, AttackerDamage 5 and TargetDamage 3 give 2
									// + 3 = 5.
									if (battleLogEntry.BlockerDamage > 0)
									{
										progress += (battleLogEntry.BlockerDamage * battleLogEntry.Stack);
									}
									else if (battleLogEntry.AttackerDamage > 0)
									{
										progress += (battleLogEntry.AttackerDamage * battleLogEntry.Stack);
									}

									if (battleLogEntry.TargetDamage > 0)
									{
										progress += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
									}
								}
								else
								{
									// Reached when the filter rejects the card or the card is not
									// the controller's. If the filter accepts the card here,
									// TargetDamage still counts when the entry names the
									// controller's player as source. So a filtered card whose
									// owner differs from the controller's player can still add
									// damage.
									bool satisfiesAsTarget = this.SatisfiesFilter(sourceCard, pObjectiveCondition);

									if (satisfiesAsTarget && 
										battleLogEntry.SourcePlayer == pPlayerController.Player &&
										battleLogEntry.TargetDamage > 0)
									{
										progress += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
									}
								}
							}
						}
					}
				}

				// Turns with no qualifying damage add nothing to MissionProgress.
				if (progress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, progress);
				}

				progress = pMissionProgress.GetTotalProgress();
			}

			return progress;
		}

		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int maxProgress = 0;

			if ((pObjectiveCondition != null) && (pObjectiveCondition.Value != null))
			{
				maxProgress = pObjectiveCondition.Value.Value;
			}

			return maxProgress;
		}

		public override bool IsIncremental()
		{
			return true;
		}
	}
}
