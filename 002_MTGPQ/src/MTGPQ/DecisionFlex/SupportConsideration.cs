/*
 * Scores a gem swap by the supports on its matched gems. Supports whose card the player controls
 * and those the opponent controls are counted separately, each count is weighted, and the sum is
 * scaled by a total weight.
 */
namespace MTGPQ.DecisionFlex {
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using MTGPQ.Model;
    using UnityEngine;

    public class SupportConsideration : GemSwapConsideration {


        // Total weight of the support consideration
        [SerializeField]
        private float m_fTotalWeight = 1f;

        // Weight if the candidate is for the player controller
        [SerializeField]
        private float m_fPlayerWeight = 1f;

        // Weight if the candidate is for the opponent controller
        [SerializeField]
        private float m_fOpponentWeight = 1f;

        protected override float MakeConsideration(PlayerController pPlayer, PlayerController pOpponent, BoardController pBoard, GemSwapOutcome pGemSwapOutcome)
        {
            int iPlayerSupports = 0;
            int iOpponentSupports = 0;

            // Check if there are any matches where gems have support
            for (int i = 0; i < pGemSwapOutcome.MatchResults.Count; i++)
            {
                for (int j = 0; j < pGemSwapOutcome.MatchResults[i].Matches.Count; j++)
                {
                    Match pMatch = pGemSwapOutcome.MatchResults[i].Matches[j];
                    for (int k = 0; k < pMatch.Gems.Count; k++)
                    {
                        // The gem at each matched coordinate is read from the board; a position
                        // listed in several matches is counted once per listing.
                        Support pSupport = pBoard.Board.GetGem(pMatch.Gems[k].X, pMatch.Gems[k].Y).Support;
                        // The else-if keeps one support from counting for both sides, and a
                        // support controlled by neither player is skipped.
                        if (pSupport != null && pSupport.Card.Controller == pPlayer)
                        {
                            iPlayerSupports++;
                        }
                        else if (pSupport != null && pSupport.Card.Controller == pOpponent)
                        {
                            iOpponentSupports++;
                        }
                    }
                }
            }

            float fPlayerLoyaltyWeight = iPlayerSupports * m_fPlayerWeight;
            float fOpponentLoyaltyWeight = iOpponentSupports * m_fOpponentWeight;

            // For example, 2 player supports and 1 opponent support with weights 1 and -1 and
            // total weight 0.5 give (2 - 1) × 0.5 = 0.5.
            return (fPlayerLoyaltyWeight + fOpponentLoyaltyWeight) * m_fTotalWeight;
        }
    }
}
