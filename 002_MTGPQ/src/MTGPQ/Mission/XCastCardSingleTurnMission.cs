/*
 * Scores a per-turn card-casting objective. GetProgress walks one turn's battle log and adds up
 * the Stack of every cast entry whose source card passes the objective filter and belongs to the
 * controller's player. It records that sum against the turn in MissionProgress. IsComplete then
 * tests the condition against MissionProgress.MaxProgress, and GetMaxProgress supplies the
 * condition's target value.
 */
namespace MTGPQ.Mission
{
	[MissionResolver(MTGPQ.Data.ObjectiveType.XCastCardSingleTurn)]
	public class XCastCardSingleTurnMission : MissionBase
	{
		public override bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			bool completed = false;

			if ((pObjectiveCondition != null) &&
				(pObjectiveCondition.Value != null) &&
				(pEncounter != null))
			{
				// A non-null encounter is required even though only the stored MaxProgress is
				// checked, so with no encounter this method reports incomplete.
				completed = pObjectiveCondition.Value.Check(pMissionProgress.MaxProgress);
			}

			return completed;
		}

		public override int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
		{
			int progress = 0;

			if ((pBattleLogTurn != null) && (pBattleLogTurn.Phases != null))
			{
				foreach (BattleLogPhase battleLogPhase in pBattleLogTurn.Phases)
				{
					if (battleLogPhase.Entries != null)
					{
						foreach (BattleLogEntry battleLogEntry in battleLogPhase.Entries)
						{
							if (battleLogEntry.EntryType == BattleLogEntryType.CardCast)
							{
								MTGPQ.Model.Card card = battleLogEntry.SourceCard;
								if (this.SatisfiesFilter(card, pObjectiveCondition) &&
									this.HasSameOwner(card, pPlayerController.Player))
								{
									// Each matching entry adds its Stack rather than 1, so a cast
									// entry with Stack 3 adds 3.
									progress += battleLogEntry.Stack;
								}
							}
						}
					}
				}

				// A turn with no matching casts records nothing, but the method still returns the
				// stored MaxProgress below.
				if (progress > 0)
				{
					pMissionProgress.AddProgress(pBattleLogTurn.Turn, progress);
				}

				progress = pMissionProgress.MaxProgress;
			}

			return progress;
		}

		public override int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, Data.ObjectiveCondition pObjectiveCondition)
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
