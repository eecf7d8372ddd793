/*
 * Base for gem swap considerations: it reads the player, opponent, gem swap outcome and board from
 * the decision context under fixed string keys, and passes them to the typed overload that each
 * subclass implements.
 */
namespace MTGPQ.DecisionFlex {
    using TenPN.DecisionFlex;
    using MTGPQ.Controller;
    using MTGPQ.Model;

    public abstract class GemSwapConsideration : Consideration {

        /// <summary>
        /// Whatever builds the context must store its entries under these exact keys.
        /// </summary>
        protected override float MakeConsideration(IContext context) {
            PlayerController player = context.GetContext<PlayerController>( "Player" );
            PlayerController opponent = context.GetContext<PlayerController>( "Opponent" );
            GemSwapOutcome gemSwapOutcome = context.GetContext<GemSwapOutcome>( "GemSwapOutcome" );
            BoardController board = context.GetContext<BoardController>( "Board" );
            return MakeConsideration( player, opponent, board, gemSwapOutcome );
        }

        protected abstract float MakeConsideration( PlayerController player, PlayerController opponent, BoardController board, GemSwapOutcome gemSwapOutcome );
    }
}
