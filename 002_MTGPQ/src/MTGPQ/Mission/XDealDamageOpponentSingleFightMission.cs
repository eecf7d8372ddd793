/*
 * Measures damage dealt to an opposing player. GetProgress scans one turn's DealDamage and Combat
 * entries and adds TargetDamage times Stack for each hit on a player other than the controller's.
 * It records the turn's sum in MissionProgress and returns MissionProgress.MaxProgress. IsComplete
 * checks that same MaxProgress against the condition.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XDealDamageOpponentSingleFight)]
	public class XDealDamageOpponentSingleFightMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pObjectiveCondition != null) &&
			    (pObjectiveCondition.Value != null) &&
			    (pEncounter != null))
			{
				completed = pObjectiveCondition.Value.Check(pMissionProgress.MaxProgress);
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
								MTGPQ.Model.Player sourcePlayer = battleLogEntry.SourcePlayer;
								MTGPQ.Model.Card sourceCard = battleLogEntry.SourceCard;

								// An entry qualifies in one of two ways. Either the controller's
								// player is its source and passes the player filter, or it hits
								// another player with a source card that passes the card filter.
								// The second way does not require the source to be the controller.
								bool fromController = (sourcePlayer != null && sourcePlayer == pPlayerController.Player && this.SatisfiesFilter(sourcePlayer, pObjectiveCondition));
								bool fromCard = (battleLogEntry.TargetPlayer != null &&
									battleLogEntry.TargetPlayer != pPlayerController.Player &&
									battleLogEntry.TargetDamage > 0 &&
									this.SatisfiesFilter(sourceCard, pObjectiveCondition));

								if (fromController || fromCard)
								{
									// The target is re-tested, so a qualifying entry aimed at the
									// controller's own player, or carrying no damage, adds
									// nothing. Example: TargetDamage 4 with Stack 2 adds 8.
									if (battleLogEntry.TargetPlayer != null &&
										battleLogEntry.TargetPlayer != pPlayerController.Player &&
										battleLogEntry.TargetDamage > 0)
									{
										progress += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
									}
								}
							}
						}
					}
				}

				if (progress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, progress);
				}

				// The returned value is the stored MaxProgress, not this turn's sum alone.
				progress = pMissionProgress.MaxProgress;
			}

			return progress;
		}

		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayer, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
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
