using System.Linq;

namespace MTGPQ.Data
{
	/// <summary>
	/// Different types of actions available
	/// Actions execute when an action trigger is conditioned. See <see cref="MTGPQ.Data.ActionTriggerType"/>ActionTriggerType for details
	/// </summary>
	public enum ActionType
	{
		/// <summary>
		/// Draws a card
		/// </summary>
		DrawCard						= 0x01,
		
		/// <summary>
		/// Discards a card
		/// </summary>
		DiscardCard						= 0x02,
		
		/// <summary>
		/// Damage a hard target, with value capped to toughness( this includes planeswalkers!)
		/// </summary>
		DealDamage 						= 0x03,
		
		/// <summary>
		///  Gives life points to a player, capped at maximum life.
		/// </summary>
		GainLife 						= 0x04,

		/// <summary>
		/// Gives a card a stat modifier of param1/param2. Results can be negative with negative intensities or Intensity values
		/// the stat gain is directly proportional to the action intensity
		/// if param3 is enabled, the action will also cap ALL MODIFIERS gained through it if total value goes less that zero. Stats can never go lower than 0.
		/// </summary>
		ModifyStats 					= 0x05,

	    /// <summary>
	    /// Destroys the card or gem
	    /// IMPORTANT: Moves cards and gems to graveyard but will NOT send tokens to void!
	    /// Use KillToken action instead
	    /// </summary>
		Destroy 						= 0x06,

		/// <summary>
		/// Gives an evergreen ability to card or player
		/// </summary>
		GainEvergreen					= 0x09,
		
		/// <summary>
		///  moves a card from one location to another.
		/// </summary>
		MoveCard						= 0x0A,

		/// <summary>
		/// This action requires no extra parameters but resets every card's library to the status on match start
		/// </summary>
		ShuffleLibrary					= 0x0B,

		/// <summary>
		///  This action controls damage prevention. it will intensity value reflect the % of
		///  damage that will be prevented, and on success it will null the action upon triggering
		/// </summary>
		PreventDamage					= 0x0F,
		
		/// <summary>
		/// drains the card and controller of all abilities. cannot execute abilities for
		/// param1 turns on the targets( or source if target is other)
		/// </summary>
		GainControl						= 0x12,

		/// <summary>
		/// Assigns the source creature's toughness as damage to targetCard, if defined, or similar action on the enemy defending creature
		/// </summary>
		AssignDamageFromToughness		= 0x13,

		/// <summary>
		/// Modifies the current cost of a card in param1, as it is directly proportional to intensity.
		/// </summary>
		ModifyCost						= 0x15,

		/// <summary>
		/// Converts a card gem to param1 targetGemType
		/// </summary>
		ConvertGem						= 0x16,

		/// <summary>
		/// Sets a card as renowned
		/// </summary>
		Renown							= 0x17,

		/// <summary>
		/// Generates extra swap(s) for the target player
		/// </summary>
		GainSwap						= 0x19,

		/// <summary>
		/// Removes an evergreen ability
		/// </summary>
		LoseEvergreen					= 0x1B,

		/// <summary>
		/// Removes a given amount of mana until param3 is reached
		/// </summary>
		DrainMana						= 0x1C,

		/// <summary>
		/// Gains a replacement trigger. When a card should be moved from the battlefield to a card's owner's graveyard, 
		/// it can be moved to somewhere else. For instance, instead of moving to the graveyard,
		/// a card can be retrieved to the player's deck.
		/// </summary>
		GainReplacementTrigger			= 0x1D,

		/// <summary>
		/// Grants protection to the card
		/// </summary>
		GainProtection					= 0x46, // 70

		/// <summary>
		/// Generates or drains a color of mana from target player
		/// use negative intensities to drain! if intensity exceeds mana count, will take it to zero.
		/// </summary>
		GainMana						= 0x21,

		/// <summary>
		/// Disables a card in a board, so that it will don't draw, count as mana or be a valid target for anything.
		/// it will also set the card gray. Usefull for controller to control!
		/// </summary>
		DisableCard						= 0x23,

		/// <summary>
		/// Destroys a random gem. Usefull for players that draw a gem of same type that already exists in the back.
		/// </summary>
		DestroyGem						= 0x24,

		/// <summary>
		/// Idea: Raging Volvereth double strike ability. Create a token with the same power and
		/// toughness as the source ("X" refers to the power of that 4/4 creature), and after that tokenis gone, have the origin banish 
		/// itself (i.e. remove itself from the match) until the next turn. If the creature dies or is otherwise 
		/// removed from play, the twin usage ability cannot be used again. Should allow targeting.
		/// </summary>
		SpawnToken						= 0x25,

		/// <summary>
		/// Gives a card an extra action trigger
		/// </summary>
		GainAdditionalActionTrigger		= 0x27,

		/// <summary>
		/// 0x49 (73) sits out of order here, and members are not sorted. Before adding a value,
		/// check the whole list so that no number is reused.
		/// </summary>
		GainDevotion					= 0x49, // 73

		/// <summary>
		/// Generates supportshields in a support. 
		/// </summary>
		GainSupportShield				= 0x28,

		/// <summary>
		/// Modifies the damage of a card for param1%
		/// </summary>
		GainModifyDamage				= 0x29,

		/// <summary>
		/// Transforms a card
		/// </summary>
		Transform						= 0x2A,

		/// <summary>
		/// The decimal comments from here on mirror the hex values; for example, 0x2C is 44.
		/// </summary>
		Energize			            = 0x2C,	// 44

		AddSubtype						= 0x2D, // 45

		ReplenishLibrary				= 0x2E,	// 46

		/// <summary>
		/// The uppercase 0X prefix reads the same as 0x in C#, so this is 47.
		/// </summary>
		GainPlaneswalkerMana			= 0X2F,	// 47

		ConsumeRaid						= 0x30,	// 48

		Enrage							= 0x31, // 49

		ExploreGem						= 0x32, // 50

		LoseAllEvergreens				= 0x33, // 51

		ModifyMatchBonus				= 0x34, // 52
		
		ReadChapter						= 0x35, // 53
		
		LoseReinforcements				= 0x36, // 54

		GainBanding						= 0x37, // 55

		DoNothing						= 0x38, // 56

		/// <summary>
		/// No member has 0x39 (57), so the values jump from DoNothing at 56 to 58.
		/// </summary>
		SpawnActivatedAbility			= 0x3A, // 58

		ClearCard						= 0x3B, // 59

		RepeatAbilityUntilFail			= 0x3C, // 60

		SelectOption					= 0x3D, // 61

		SpawnVFX						= 0x3E, // 62

		ClearSpectacleMana				= 0x3F, // 63

		ConsumeAbilityCharge			= 0x40, // 64

		TriggerCustomAbility			= 0x41, // 65

		BounceCard						= 0x42, // 66

		ImpulseCard						= 0x43, // 67

		FightCreature					= 0x44, // 68

		CreateGraveyardGem				= 0x45, // 69

		/// <summary>
		/// 0x46 (70) is GainProtection, declared higher up, which is why the values here go from 69
		/// to 71.
		/// </summary>
		Proliferate						= 0x47, // 71

		/// <summary>
		/// 0x49 (73) is GainDevotion, declared earlier, so the next value listed is 0x4A.
		/// </summary>
		ModifyVariableValue				= 0x48, // 72
		/// <summary>
		/// Used to gain internal counters that give various benefits. For instance, give it +1 for every
		/// internal experience you gain
		/// </summary>
		GainExperienceCounter 			= 0x4A, // 74
		/// <summary>
		/// Transfers the evergreen from the source to the target using an optional card status
		/// </summary>
		TransferEvergreen				= 0x4B, // 75
		/// <summary>
		/// Gain the evergreen to a specified card for the rest of the game 
		/// </summary>
		GainSharedEvergreen				= 0x4C, // 76
		Bolster							= 0x4D, // 77
		CantAttack						= 0x4E, // 78
		CantBlock						= 0x4F, // 79
		/// <summary>
		/// The highest value is 0x50 = 80. No member is zero, so default(ActionType) matches no
		/// named action. Missing values such as 0x07, 0x0C, 0x2B and 0x39 have no member.
		/// </summary>
		DealDamageEqualToDamagePlusValue	= 0x50, // 80
	}

}
