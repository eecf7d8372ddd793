/*
 * Kinds of battle log entry, from card draws and casts through damage, mana and turn boundaries to
 * winning; values are implicit ordinals from zero.
 */
namespace MTGPQ
{
    public enum BattleLogEntryType
    {
        CardDrawn,
        CardCast,
        CardSummon,
        CardCastByEvent,
        SpawnToken,
        CardGainReinforce,
        CardLoseReinforce,
        CardTriggered,
        CardDestroyed,
		DealDamage,
		ManaGain,
		ExtraSwap,
		Combat,
		BeginTurn,
		EndTurn,
		EndPhase,
		AbilityUse,
		MoveCard,
        LifeGained,
        WinGame,
        GemConvert,
	}
}
