/*
 * Scores a gem swap by whether it earns any shape or line bonus, returning the positive weight if
 * so and the negative weight otherwise, so swaps without a bonus are penalised by default.
 */
namespace MTGPQ.DecisionFlex
{
    using UnityEngine;
    using MTGPQ.Model;
    using MTGPQ.Controller;

    public class ExtraSwapConsideration : GemSwapConsideration {

        [SerializeField]
        private float m_fPositiveWeight = 1f;

        [SerializeField]
        private float m_fNegativeWeight = -1f;

        protected override float MakeConsideration(PlayerController pPlayer, PlayerController pOpponent, BoardController board, GemSwapOutcome pGemSwapOutcome ) {
            bool extraSwap = pGemSwapOutcome.GetShapeBonusCount() > 0 || pGemSwapOutcome.GetLineBonusCount() > 0;

            if ( extraSwap )
                return m_fPositiveWeight;
            
            return m_fNegativeWeight;
        }
    }
}
