/*
 * Scores a gem swap by how many matched gems carry a Support whose card the opponent controls,
 * times _value.
 */
namespace MTGPQ.DecisionFlex {
	using MTGPQ.Data;
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using MTGPQ.Model;
    using UnityEngine;

    public class OpponentSupportConsideration : GemSwapConsideration {

        [SerializeField]
        private float _value = 1f;
        
        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome ) {
            int supportCount = 0;

            // Check if there are any matches where gems have support
            for ( int i = 0; i < gemSwapOutcome.MatchResults.Count; i++ ) {
                for ( int j = 0; j < gemSwapOutcome.MatchResults[ i ].Matches.Count; j++ ) {
                    Match match = gemSwapOutcome.MatchResults[ i ].Matches[ j ];
                    for ( int k = 0; k < match.Gems.Count; k++ ) {
                        // Each matched coordinate is looked up on the board, so the score reflects
                        // the gem stored there; a position listed in two matches counts twice.
                        Gem gem = board.Board.GetGem( match.Gems[ k ].X, match.Gems[ k ].Y );
                        Support support = gem.Support;
                        // Supports that the player controls add nothing here; SupportConsideration
                        // weighs both sides.
                        if ( null != support && support.Card.Controller == opponent )
                            supportCount++;
                    }
                }
            }

            return supportCount * _value;
        }
    }
}
