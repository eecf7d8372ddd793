namespace PRIDEREN.DecisionFlex {
	using PRIDEREN.Data;
	using TenPN.DecisionFlex;
	using PRIDEREN.Controller;
	using PRIDEREN.Model;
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
