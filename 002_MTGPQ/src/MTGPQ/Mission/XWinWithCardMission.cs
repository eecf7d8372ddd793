using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;

namespace MTGPQ.Mission
{
	public abstract class XWinWithCardMission : MissionBase
	{
		protected abstract List<Card> GetCardList(PlayerController pPlayerController);

		public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			if (pObjectiveCondition == null || pObjectiveCondition.Value == null)
			{
				return false;
			}
			return pObjectiveCondition.Value.Check(GetProgress(pMissionProgress, pGameStats, null, pPlayerController, pEncounter, pObjectiveCondition));
		}

		public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iCount = 0;
			List<Card> lCards = pPlayerController != null && pPlayerController.Player != null ? GetCardList(pPlayerController) : null;
			if (lCards != null)
			{
				foreach (Card pCard in lCards)
				{
					if (SatisfiesFilter(pCard, pObjectiveCondition))
					{
						iCount++;
					}
				}
			}
			return iCount;
		}

		public override int GetMaxProgress(GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			return pObjectiveCondition != null && pObjectiveCondition.Value != null ? pObjectiveCondition.Value.Value : 0;
		}

		public override bool IsIncremental()
		{
			return true;
		}
	}
}
