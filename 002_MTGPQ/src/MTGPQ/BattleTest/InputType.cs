/*
 * Inputs that a battle test can record or replay, from gem and card swaps to casts, heals and
 * moves. Values are implicit ordinals from 0 to 20, matching the trailing comments, so inserting a
 * member renumbers every later one and leaves those comments out of date.
 */
namespace MTGPQ.BattleTest
{
    public enum InputType
    {
        Finish,             // 0
        SwapGem,            // 1
        SwapCard,           // 2
        ToggleDisableCard,  // 3
        TransformCard,      // 4
        ExileCard,          // 5
        PlaneswalkerAbility,// 6
        CardAbility,        // 7
        SelectTarget,       // 8
        DrawCard,           // 9
        CastCard,           // 10
        ShuffleBoard,       // 11
        GainLoyalty,        // 12
        GainMana,           // 13
        DestroyCard,        // 14
        HealCard,           // 15
        HealPlayer,         // 16
        ForcedPlaneswalkerAbility,          // 17
        MoveCard,           // 18
		SkipTurn,            // 19
		ReplenishLibrary,	// 20
    }
}
