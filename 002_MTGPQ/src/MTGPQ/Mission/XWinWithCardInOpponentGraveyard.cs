/*
 * Mission that counts the cards in the opponent's graveyard that pass the MissionBase filter. The
 * count is recomputed from the board on every call, and nothing is stored in MissionProgress.
 * IsComplete reuses GetProgress with no battle-log turn, which GetProgress never reads, and passes
 * the count to the objective value's Check.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Controller;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(new ObjectiveType[] { ObjectiveType.XWinWithCardInOpponentGraveyard })]
	public class XWinWithCardInOpponentGraveyard : MissionBase
	{
		public XWinWithCardInOpponentGraveyard()
		{

		}

		public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			bool _result = false;
			int _nCount = GetProgress(pMissionProgress, pGameStats, null, pPlayerController, pEncounter, pObjectiveCondition);
			if (pObjectiveCondition != null
				&& pObjectiveCondition.Value != null)
			{
				_result = pObjectiveCondition.Value.Check(_nCount);
			}
			return _result;
		}

		public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int _nResult = 0;
			// The opponent is whichever controller GetNextPlayerController returns for this
			// player's Id.
			MTGPQ.Controller.PlayerController _opponent = pPlayerController.GameController.GetNextPlayerController(pPlayerController.Player.Id);
			// A missing opponent, player or card list yields 0.
			if (_opponent != null
				&& _opponent.Player != null)
			{
				List<Card> _cardList = GetCardList(_opponent);
				if(_cardList != null)
				{
					foreach (Card _card in _cardList)
					{
						// Each card that passes the filter counts once, so three matching cards
						// give 3.
						if (SatisfiesFilter(_card, pObjectiveCondition))
						{
							_nResult++;
						}
					}
				}
			}
			return _nResult;
		}

		// Reads the given controller's graveyard; the only caller passes the opponent.
		private List<Card> GetCardList(MTGPQ.Controller.PlayerController opponent)
		{
			return opponent.Player.Graveyard.GetCards();
		}


		public override bool IsIncremental()
		{
			return true;
		}

		public override int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int _result = 0;
			// A missing condition or missing value gives a target of 0.
			if (pObjectiveCondition != null
				&& pObjectiveCondition.Value != null)
			{
				_result = pObjectiveCondition.Value.Value;
			}
			return _result;
		}
	}
}
