/*
 * Scores gem-match objectives by summing, over a set of mana colours, the match counts kept by the
 * controller's ManaController, so it reads live totals rather than the battle log or
 * MissionProgress. The colour set is either the planeswalker's own mana colours or a list taken
 * from the condition. IsComplete calls GetProgress itself with a null turn, so completion can be
 * checked at any time without earlier recording.
 */
using System.Collections.Generic;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XMatchGemColorFight })]
    public class XMatchGemColorFightMission : MissionBase{

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            bool returnValue = false;

            // GetProgress never reads the turn argument, so passing null here still yields the
            // full total.
            int totalMatches = GetProgress(pMissionProgress, pGameStats, null, pPlayerController, pEncounter, pObjectiveCondition);
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                returnValue = pObjectiveCondition.Value.Check(totalMatches);
            }
            return returnValue;
        }

        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {

            int totalMatches = 0;
            List<ManaColor> manaColorsToMatch = new List<ManaColor>();
            // With ExtraBoolValue set the colours come from the planeswalker's mana; otherwise the
            // condition's explicit list is used, and with neither the list stays empty and the
            // total is 0.
            if (pObjectiveCondition.ExtraBoolValue) {
                manaColorsToMatch = ManaUtilities.GetCardManaColors(pPlayerController.Player.Planeswalker.Data.Mana);
            }
            else if (pObjectiveCondition.ManaColors != null && pObjectiveCondition.ManaColors.ManaColors != null) {
                manaColorsToMatch = pObjectiveCondition.ManaColors.ManaColors;
            }

            foreach (ManaColor manaColor in manaColorsToMatch) {
                // IgnoreTokens switches to counting only matches made by the player for each
                // colour; otherwise all matches of that colour count, so two colours with 4 and 3
                // matches give 7.
                if (pObjectiveCondition.IgnoreTokens) {
                    totalMatches += pPlayerController.ManaController.GetMatchedMadeByPlayerFromColor(manaColor);
                }
                else {
                    totalMatches += pPlayerController.ManaController.GetMatchesFromColor(manaColor); 
                }
            }
            return totalMatches;
        }

        public override bool IsIncremental() {
            return true;
        }
        
        public override int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, MTGPQ.Model.Encounter pEncounter, ObjectiveCondition pObjectiveCondition) {
            
            int maxProgress = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null) {
                maxProgress = pObjectiveCondition.Value.Value;
            }
            return maxProgress;
        }
    }
}
