/*
 * Scores a gem swap by how many of its gems are in the opponent's mana colors, taken from the
 * opponent's Mana component, times _value.
 */
namespace MTGPQ.DecisionFlex {
	using MTGPQ.Data;
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using System.Collections.Generic;
	using MTGPQ.Model;
    using UnityEngine;

    public class OpponentManaColorConsideration : GemSwapConsideration {

        [SerializeField]
        private float _value = 1f;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome) {
            List<ManaColor> opponentColors = opponent.GetComponent<Mana>().Colors;     
            int gemCount = 0;
            // Counts are summed per listed color, so with red and green listed, 3 red gems and 2
            // green gems give 5.
            for ( int i = 0; i < opponentColors.Count; i++ )
                gemCount += gemSwapOutcome.GetGemsCountForColor( opponentColors[ i ] );
            return gemCount * _value;
        }
    }
}
