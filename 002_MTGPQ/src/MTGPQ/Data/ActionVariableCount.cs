namespace MTGPQ.Data
{
	/// <summary>
	/// For the "discarded by opponent" variable count
	/// </summary>
	public enum ActionVariableCount
	{
		/// <summary>
		/// None is zero, so an unset variable count means None.
		/// </summary>
		None 						= 0,
		CreatureBattlefieldCount	= 1,
		CreatureGraveyardCount		= 2, 	// servered creature count +1 for all cases when a creature's evergreen has cut an enemy drawing. It's not about the discard event
		CreaturePower				= 3, 	// For creatures in battle. Damage dealt to a creature/enemy in an attack! param1, 2 and 3 define the stats of the creature in battle to take into account
		CreatureToughness			= 4, 	// damage blocked still counts for bonus! := (
		CreatureDamageTaken			= 5, 	// damage taken by the creature in battle
		ConvergeColorCount			= 6, 	// converge action, count after all cards were played...
		ValidMatchesCount			= 7, 	// match count at the end of turn...
		SupportBattlefieldCount		= 8, 	// Count of supports in battlefield
		EnergizedGemsCount			= 9, 	// Count of energized gems
		/// <summary>
		/// The Source variants 10 to 12 repeat 3 to 5 in the same order: power, toughness, damage
		/// taken.
		/// </summary>
		SourceCreaturePower			= 10,	// For creatures in battle. Damage dealt to a creature/enemy in an attack! param1, 2 and 3 define the stats of the creature in battle to take into account
		SourceCreatureToughness		= 11, 	// damage blocked still counts for bonus! := (
		SourceCreatureDamageTaken	= 12, 	// damage taken by the creature in battle
		CardHandCount				= 13,	// Counts the number of cards on hand
		CreatureBasePower           = 14,
		CreatureBaseToughness       = 15,
		SourceSupportBattlefieldCount		= 16,
		OpponentCardHandCount		= 17, 	// Counts the number of cards in opponent's hand
		TurnsCount					= 18, 	// turns since match start
		RoundsCount					= 19, 	// rounds since match start
		CreaturePowerToughnessDifference	= 20, 	// The difference between toughness and power values, result can be negative
		CreaturePowerBuff			= 21,
		CreatureToughnessBuff		= 22,
		NonTokenCreatureGraveyardCount		= 23,
		CreatureAdaptedCount		= 24, // double strike count variable
		ActivatedGemsOnMatchCount = 25,
		ProliferateLoyaltyBonus		= 26,	// param1 = max value, param2 = counter modifier, bonus for proliferate action
		ProliferatePowerBonus		= 27,	// param1 = max value, param2 = counter modifier, bonus for proliferate action
		ProliferateToughnessBonus	= 28,	// param1 = max value, param2 = counter modifier, bonus for proliferate action
		/// <summary>
		/// The highest value is 29, and every number from 0 to 29 is used exactly once. A new
		/// member should therefore start at 30.
		/// </summary>
		ProliferateShieldBonus 		= 29	// param1 = max value, param2 = counter modifier, bonus for proliferate action
	}
}
