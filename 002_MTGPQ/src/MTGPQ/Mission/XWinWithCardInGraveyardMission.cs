/*
 * Variant of the win-with-card mission that looks at the controlling player's own graveyard.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
    [MissionResolver(new ObjectiveType[] { ObjectiveType.XWinWithCardInGraveyardMission })]
    public class XWinWithCardInGraveyardMission : XWinWithCardMission
    {
        public XWinWithCardInGraveyardMission()
        {

        }

        // Progress is whatever the graveyard's GetMaxCount reports, taken directly rather than
        // from MissionProgress or the battle log.
        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            return pPlayerController.Player.Graveyard.GetMaxCount();
        }

        // Supplies the graveyard's cards as the list this mission type evaluates.
        protected override List<Card> GetCardList(MTGPQ.Controller.PlayerController pPlayerController)
        {
            return pPlayerController.Player.Graveyard.GetCards();
        }
    }
}
