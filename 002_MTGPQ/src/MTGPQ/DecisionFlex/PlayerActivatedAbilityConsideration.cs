/*
 * Scores a gem swap by how many matched gems carry an activated ability controlled by the player,
 * times _value; abilities controlled by anyone else add nothing.
 */
namespace MTGPQ.DecisionFlex {
	using MTGPQ.Data;
	using MTGPQ.Model;
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
    using UnityEngine;

    public class PlayerActivatedAbilityConsideration : GemSwapConsideration {

        [SerializeField]
        private float _value = 1f;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome ) {
            int abilityCount = 0;

            // Check if there are any matches where gems have ActivatedAbilities
            for ( int i = 0; i < gemSwapOutcome.MatchResults.Count; i++ ) {
                for ( int j = 0; j < gemSwapOutcome.MatchResults[ i ].Matches.Count; j++ ) {
                    Match match = gemSwapOutcome.MatchResults[ i ].Matches[ j ];
                    for ( int k = 0; k < match.Gems.Count; k++ ) {
                        // The gem is read from the board at each matched coordinate, and a
                        // position that appears in more than one match adds once per appearance.
                        Gem gem = board.Board.GetGem( match.Gems[ k ].X, match.Gems[ k ].Y );
                        ActivatedAbility activatedAbility = gem.ActivatedAbility;
                        if ( null != activatedAbility && activatedAbility.Ability.Controller == player )
                            abilityCount++;
                    }
                }
            }

            // For example, 3 qualifying gems at the default value of 1 score 3.
            return abilityCount * _value;
        }
    }
}
