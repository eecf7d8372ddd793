namespace MTGPQ.Data
{
	/// <summary>
	/// Describes the type of trigger to be used on effects
	/// </summary>
	public enum AdditionalTriggerType
	{
		/// <summary>
		/// This action triggers when the source is flipped into the battlefield
		/// </summary>
		AdditionalEnterBattlefield		= 0x00,

		/// <summary>
		/// This action is triggered when a new card is placed in a card controller's hand
		/// </summary>
		AdditionalCastCard				= 0x01,

		/// <summary>
		/// This action is triggered when the card controller's turn finishes
		/// </summary>
		AdditionalMatch					= 0x02,

		/// <summary>
		/// This action is triggered when the controller attempts the first combat move
		/// </summary>
		AdditionalCreatureAttack		= 0x03,

		/// <summary>
		/// This action is triggered when a creature is blocked by another
		/// </summary>
		AdditionalCreatureBlock			= 0x04,

		/// <summary>
		/// This action is triggered when a creature owned by the player is blocked by another
		/// </summary>
		AdditionalCreatureBlocked		= 0x05,

		/// <summary>
		/// This action is triggered when a card is flipped into the graveyard
		/// </summary>
		AdditionalCreatureDie			= 0x06,

		/// <summary>
		/// This action is triggered at the beginning of the turn
		/// </summary>
		AdditionalBeginUpkeep			= 0x07,

		/// <summary>
		/// This action is triggered when a card is drawn
		/// </summary>
		AdditionalDrawCard				= 0x08,

		/// <summary>
		/// This action is triggered when a card is to be discarded
		/// </summary>
		AdditionalDiscardCard			= 0x09,

		/// <summary>
		/// This action is triggered when a card attempts to take damage, useful for prevention damage effects
		/// </summary>
		AdditionalTakeDamage			= 0x0a,

		/// <summary>
		/// This action is triggered when a card creature  attempts to deal combat damage to other creatures, useful for combat effects
		/// </summary>
		AdditionalDealCombatDamage		= 0x0B,

		/// <summary>
		/// This action is triggered when a player receives life
		/// </summary>
		AdditionalGainLife				= 0x0c,

		/// <summary>
		/// Values continue one by one from 0x0c. Hex digits use both cases, which C# treats alike.
		/// </summary>
		AdditionalEnterGraveyard		= 0x0d,

		AdditionalSacrificeCard			= 0x0e,

		AdditionalPreventDamage			= 0x0f,

		AdditionalBeginEndStep			= 0x10,

		AdditionalBeginCombat			= 0x11,

		AdditionalDealAbilityDamage		= 0x12,

		AdditionalReinforced			= 0x13,

		AdditionalAwaken				= 0x14,

		AdditionalTransform				= 0x15,

		AdditionalCycle					= 0x16,

		AdditionalExiled				= 0x17,

		AdditionalSupportDestroyed		= 0x18,

		/// <summary>
		/// 0x19 is 25; this is a separate value from AdditionalCreatureAttack at 0x03.
		/// </summary>
		AdditionalCreatureAttackPost	= 0x19,

		/// <summary>
		/// 0x1a (26) is separate from AdditionalCastCard at 0x01 and from AdditionalPreCastCard at
		/// 0x1f.
		/// </summary>
		AdditionalOnCastCard			= 0x1a,

		AdditionalPostDiscardCard		= 0x1b,

		/// <summary>
		/// 0x1c (28) is separate from AdditionalEnterBattlefield at 0x00.
		/// </summary>
		AdditionalPreEnterBattlefield	= 0x1c,

		AdditionalGainMana				= 0x1d,

		AdditionalStatic				= 0x1e,

		AdditionalPreCastCard			= 0x1f,

		AdditionalLoseReinforcement		= 0x20,

		AdditionalConstellation			= 0x21,

		AdditionalPostCreatureBlock		= 0x22,

		AdditionalPostCreatureBlocked	= 0x23,

		/// <summary>
		/// The highest value is 0x24 = 36, and 0x00 to 0x24 are each used once. A default value is
		/// AdditionalEnterBattlefield, because it is 0x00.
		/// </summary>
		AdditionalOnPlaneswalkerUseAbilityTrigger	= 0x24,
	}
}
