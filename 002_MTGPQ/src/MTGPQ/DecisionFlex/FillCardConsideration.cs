/*
 * Gives a flat score when any match result of a gem swap would fill one of the player's cards, as
 * judged by the player's mana controller; it stops at the first such result, so the score is
 * _value or 0.
 */
namespace MTGPQ.DecisionFlex {
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using MTGPQ.Model;
    using UnityEngine;

    public class FillCardConsideration : GemSwapConsideration {

        [SerializeField]
        private float _value = 5f;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome) {
            for ( int i = 0; i < gemSwapOutcome.MatchResults.Count; i++ ) {
                if ( player.ManaController.WillMatchResultFillAnyCard( gemSwapOutcome.MatchResults[ i ] ) )
                    return _value;
            }

            return 0;
        }
    }
}
