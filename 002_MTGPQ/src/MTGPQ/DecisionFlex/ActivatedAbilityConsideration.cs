/*
 * Scores a candidate gem swap by how many matched gems carry an activated ability, split by
 * whether the player controls that ability. Each match in each match result is walked gem by gem,
 * and the gem at that board position is looked up. The two counts are weighted separately, then
 * their sum is scaled by a total weight.
 */
namespace MTGPQ.DecisionFlex
{
    using UnityEngine;
    using TenPN.DecisionFlex;
    using MTGPQ.Controller;
    using MTGPQ.Model;

    public class ActivatedAbilityConsideration : GemSwapConsideration
    {
        [SerializeField]
        private float m_fTotalWeight = 1f;

        [SerializeField]
        private float m_fPlayerAbilityWeight = 1f;

        [SerializeField]
        private float m_fOpponentAbilityWeight = 1f;

        /// <summary>
        /// For example, 2 player abilities and 1 opponent ability with player weight 1, opponent
        /// weight 0.5 and total weight 2 give (2 × 1 + 1 × 0.5) × 2 = 5. A position listed in
        /// several matches is counted once per listing.
        /// </summary>
        protected override float MakeConsideration(PlayerController pPlayer, PlayerController pOpponent, BoardController pBoard, GemSwapOutcome pGemSwapOutcome)
        {
            int iPlayerActivatedAbilities = 0;
            int iOpponentActivatedAbilities = 0;

            // Check if there are any matches where gems have ActivatedAbilities
            for (int i = 0; i < pGemSwapOutcome.MatchResults.Count; i++)
            {
                for (int j = 0; j < pGemSwapOutcome.MatchResults[i].Matches.Count; j++)
                {
                    Match pMatch = pGemSwapOutcome.MatchResults[i].Matches[j];
                    for (int k = 0; k < pMatch.Gems.Count; k++)
                    {
                        Gem pGem = pBoard.Board.GetGem(pMatch.Gems[k].X, pMatch.Gems[k].Y);
                        if (pGem != null)
                        {
                            ActivatedAbility pActivatedAbility = pGem.ActivatedAbility;
                            if (pActivatedAbility != null)
                            {
                                // Any ability whose controller is not pPlayer goes to the opponent
                                // tally, not only abilities that pOpponent controls.
                                if (pActivatedAbility.Ability.Controller == pPlayer)
                                {
                                    iPlayerActivatedAbilities++;
                                }
                                else
                                {
                                    iOpponentActivatedAbilities++;
                                }
                            }
                        }
                    }
                }
            }

            float fPlayerLoyaltyWeight = iPlayerActivatedAbilities * m_fPlayerAbilityWeight;
            float fOpponentLoyaltyWeight = iOpponentActivatedAbilities * m_fOpponentAbilityWeight;

            return (fPlayerLoyaltyWeight + fOpponentLoyaltyWeight) * m_fTotalWeight;
        }
    }
}
