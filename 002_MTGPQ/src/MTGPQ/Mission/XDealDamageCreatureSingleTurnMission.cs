/*
 * Tracks the most damage dealt to any single creature within one turn. GetProgress walks the
 * turn's DealDamage and Combat entries that hit a creature card and accumulates damage per target
 * Creature component in a dictionary. Each total is capped at the objective's target, and the
 * method keeps the largest of those totals and the stored MaxProgress. Only a turn that beats the
 * stored MaxProgress is recorded, and IsComplete checks that stored value against the condition.
 */
namespace MTGPQ.Mission
{
	using System.Collections.Generic;
	using UnityEngine;

	[MissionResolver(MTGPQ.Data.ObjectiveType.XDealDamageCreatureSingleTurn)]
	public class XDealDamageCreatureSingleTurnMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			if ((pObjectiveCondition != null) &&
			    (pObjectiveCondition.Value != null) &&
			    (pEncounter != null))
			{
				int completion = pMissionProgress.MaxProgress;

				if (pObjectiveCondition.Value.Check(completion))
				{
					return true;
				}
			}

			return false;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, MTGPQ.Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if (pBattleLogTurn != null && (null != pBattleLogTurn.Phases))
			{
				Dictionary<MTGPQ.Model.Creature, int> dCreaturesDamage = new Dictionary<MTGPQ.Model.Creature, int>();
				// The target value caps each creature's running total. GameStats is passed as null
				// because GetMaxProgress reads only the objective condition.
				int maxProgress = this.GetMaxProgress(null, pPlayerController, pEncounter, pObjectiveCondition);

				foreach (BattleLogPhase battleLogPhase in pBattleLogTurn.Phases)
				{
					if (battleLogPhase.Entries != null)
					{
						foreach (BattleLogEntry battleLogEntry in battleLogPhase.Entries)
						{
							if (battleLogEntry.EntryType == BattleLogEntryType.DealDamage || 
								battleLogEntry.EntryType == BattleLogEntryType.Combat)
							{
								MTGPQ.Model.Card sourceCard = battleLogEntry.SourceCard;
								MTGPQ.Model.Card targetCard = battleLogEntry.TargetCard;
								// Damage to players or to non-creature cards is ignored.
								if ((targetCard != null) && (targetCard.IsCreature))
								{
									bool satisfiesFilter = this.SatisfiesFilter(sourceCard, pObjectiveCondition);

									if (satisfiesFilter && null != sourceCard)
									{
										// Damage from a filtered source card of the controller's
										// player counts toward the target creature. BlockerDamage
										// is used when positive, otherwise TargetDamage, never
										// both.
										if (this.HasSameOwner(sourceCard, pPlayerController.Player))
										{
											MTGPQ.Model.Creature creature = targetCard.GetComponent<MTGPQ.Model.Creature>();
											int currentAmount = 0;

											if (dCreaturesDamage.ContainsKey(creature))
											{
												currentAmount = dCreaturesDamage[creature];
											}
											else
											{
												dCreaturesDamage.Add(creature, currentAmount);
											}

											if (battleLogEntry.BlockerDamage > 0)
											{
												currentAmount += (battleLogEntry.BlockerDamage * battleLogEntry.Stack);
											}
											else if (battleLogEntry.TargetDamage > 0)
											{
												currentAmount += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
											}

											// Capping at the target keeps per-creature totals in
											// range: with a target of 5, hits of 3 and then 4 on
											// one creature leave 5, not 7.
											dCreaturesDamage[creature] = Mathf.Min(maxProgress, currentAmount);
										}

										// Separately, when the struck creature belongs to the
										// controller's player and passes the filter, the entry's
										// AttackerDamage times Stack is credited under that
										// creature's entry.
										if ((battleLogEntry.AttackerDamage > 0) &&
											this.HasSameOwner(targetCard, pPlayerController.Player) && 
											this.SatisfiesFilter(targetCard, pObjectiveCondition))
										{
											MTGPQ.Model.Creature creature = targetCard.GetComponent<MTGPQ.Model.Creature>();
											int currentAmount = 0;

											if (dCreaturesDamage.ContainsKey(creature))
											{
												currentAmount = dCreaturesDamage[creature];
											}
											else
											{
												dCreaturesDamage.Add(creature, currentAmount);
											}

											currentAmount += (battleLogEntry.AttackerDamage * battleLogEntry.Stack);

											dCreaturesDamage[creature] = Mathf.Min(maxProgress, currentAmount);
										}
									}
									else
									{
										// Reached when the filter rejected the source card or
										// there is no source card. Damage counts only if the
										// filter accepts the source card here, TargetDamage is
										// positive and the entry's source player is the
										// controller's player.
										bool satisfiesTargetFilter = this.SatisfiesFilter(sourceCard, pObjectiveCondition);

										if (satisfiesTargetFilter && 
											battleLogEntry.TargetDamage > 0 &&
											battleLogEntry.SourcePlayer == pPlayerController.Player)
										{
											MTGPQ.Model.Creature creature = targetCard.GetComponent<MTGPQ.Model.Creature>();
											int currentAmount = 0;

											if (dCreaturesDamage.ContainsKey(creature))
											{
												currentAmount = dCreaturesDamage[creature];
											}
											else
											{
												dCreaturesDamage.Add(creature, currentAmount);
											}

											currentAmount += (battleLogEntry.TargetDamage * battleLogEntry.Stack);
											dCreaturesDamage[creature] = Mathf.Min(maxProgress, currentAmount);
										}
									}
								}
							}
						}
					}
				}

				// Starting from the stored MaxProgress makes the result the highest
				// single-creature total seen so far, not a sum over creatures. Two creatures at 4
				// and 3 give 4.
				progress = pMissionProgress.MaxProgress;
				foreach (int reinforcement in dCreaturesDamage.Values)
				{
					progress = Mathf.Max(progress, reinforcement);
				}

				// Because only an improvement is recorded, a weaker turn writes nothing.
				if (progress > pMissionProgress.MaxProgress)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, progress);
				}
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
