/*
 * Scores a gem swap by how many gems its outcome clears, returning one of three serialized values.
 */
namespace MTGPQ.DecisionFlex {
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using MTGPQ.Model;
    using UnityEngine;

    public class GemCountProbabilityConsideration : GemSwapConsideration {

        /// <summary>
        /// All three values default to 100, so every swap size scores alike until they are changed.
        /// </summary>
        [SerializeField]
        private float _match3Probability = 100;

        [SerializeField]
        private float _match4Probability = 100;

        [SerializeField]
        private float _match5Probability = 100;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome) {
            // Counts of three or fewer, zero included, take the match-3 value; any count above
            // four, such as six, falls through to the match-5 value.
            if ( gemSwapOutcome.GetGemsCount() <= 3 )
                return _match3Probability;
            else if ( gemSwapOutcome.GetGemsCount() == 4 )
                return _match4Probability;
            return _match5Probability;
        }
    }
}
