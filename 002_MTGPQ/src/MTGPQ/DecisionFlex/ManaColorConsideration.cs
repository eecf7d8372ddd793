/*
 * Scores a gem swap by the number of gems of one configured color it yields, times _value; for
 * example, 4 such gems at the default value of 1 score 4.
 */
namespace MTGPQ.DecisionFlex {
	using MTGPQ.Data;
	using TenPN.DecisionFlex;
	using MTGPQ.Controller;
	using MTGPQ.Model;
    using UnityEngine;

    public class ManaColorConsideration : GemSwapConsideration {

        [SerializeField]
        private ManaColor _color;

        [SerializeField]
        private float _value = 1f;

        protected override float MakeConsideration(PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome) {
            return gemSwapOutcome.GetGemsCountForColor( _color ) * _value;
        }
    }
}
