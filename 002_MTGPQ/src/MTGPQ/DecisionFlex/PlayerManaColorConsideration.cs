/*
 * Scores a gem swap by how many of its gems are in the player's own mana colors, read from the
 * player's Mana component, times _value.
 */
namespace MTGPQ.DecisionFlex {
	using MTGPQ.Data;
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using System.Collections.Generic;
	using MTGPQ.Model;
    using UnityEngine;

    public class PlayerManaColorConsideration : GemSwapConsideration {

        [SerializeField]
        private float _value = 1f;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome) {
            List<ManaColor> playerColors = player.GetComponent<Mana>().Colors;     
            int gemCount = 0;
            // Each listed color adds its own gem count, so a color listed twice would be counted
            // twice.
            for ( int i = 0; i < playerColors.Count; i++ )
                gemCount += gemSwapOutcome.GetGemsCountForColor( playerColors[ i ] );
            return gemCount * _value;
        }
    }
}
