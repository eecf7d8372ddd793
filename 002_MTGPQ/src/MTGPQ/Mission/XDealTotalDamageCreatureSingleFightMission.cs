/*
 * Accumulates damage involving creatures across a fight. GetProgress looks only at DealDamage and
 * Combat entries whose target card is a creature. It adds damage from the controller's filtered
 * source cards, attacker damage on the controller's own filtered target creatures, and direct
 * damage from the controller's player when no source card is recorded. The turn's sum goes into
 * MissionProgress, and the method returns GetTotalProgress, the same figure IsComplete tests
 * against the condition.
 */
namespace MTGPQ.Mission
{
	using System.Collections.Generic;
	using UnityEngine;

	[MissionResolver(MTGPQ.Data.ObjectiveType.XDealTotalDamageCreatureSingleFight)]
	public class XDealTotalDamageCreatureSingleFightMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			if ((pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null) &&
				(pEncounter != null) &&
				pObjectiveCondition.Value.Check(pMissionProgress.GetTotalProgress()))
			{
				return true;
			}

			return false;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if (pBattleLogTurn != null && (null != pBattleLogTurn.Phases))
			{
				foreach (BattleLogPhase battleLogPhase in pBattleLogTurn.Phases)
				{
					if ((null != battleLogPhase.Entries))
					{
						foreach (BattleLogEntry battleLogEntry in battleLogPhase.Entries)
						{
							if (battleLogEntry.EntryType == BattleLogEntryType.DealDamage || 
								(battleLogEntry.EntryType == BattleLogEntryType.Combat))
							{
								MTGPQ.Model.Card sourceCard = battleLogEntry.SourceCard;
								MTGPQ.Model.Card targetCard = battleLogEntry.TargetCard;
								// Entries that hit players or non-creature cards are skipped
								// entirely.
								if ((targetCard != null) && (targetCard.IsCreature))
								{
									bool satisfiesFilter = this.SatisfiesFilter(sourceCard, pObjectiveCondition);

									if (null != sourceCard)
									{
										// BlockerDamage is preferred, and TargetDamage counts only
										// when there is no blocker damage. Example: BlockerDamage
										// 0, TargetDamage 3 and Stack 2 add 6.
										if (satisfiesFilter && 
											this.HasSameOwner(sourceCard, pPlayerController.Player))
										{
											if (battleLogEntry.BlockerDamage > 0)
											{
												progress += (battleLogEntry.BlockerDamage * battleLogEntry.Stack);
											}
											else if (battleLogEntry.TargetDamage > 0)
											{
												progress += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
											}
										}

										// This check is independent of the source check above. If
										// the target creature is the controller's and passes the
										// filter, AttackerDamage times Stack is also added, so one
										// entry can add through both branches.
										if (this.SatisfiesFilter(targetCard, pObjectiveCondition) &&
											this.HasSameOwner(targetCard, pPlayerController.Player) && 
											battleLogEntry.AttackerDamage > 0)
										{
											progress += (battleLogEntry.AttackerDamage * battleLogEntry.Stack);
										}
									}
									else
									{
										// With no source card, credit depends on the entry's
										// source player matching the controller's player, both by
										// Id and by reference.
										bool isSameOwner = (battleLogEntry.SourcePlayer.Id == pPlayerController.Player.Id);

										if (isSameOwner &&
											battleLogEntry.TargetDamage > 0 && 
											battleLogEntry.SourcePlayer == pPlayerController.Player)
										{
											progress += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
										}
									}
								}
							}
						}
					}
				}

				// Nothing is recorded for a turn that adds no damage.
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
