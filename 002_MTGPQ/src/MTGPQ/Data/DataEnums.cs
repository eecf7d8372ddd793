namespace MTGPQ.Data
{
	public enum CardSubType
	{
		Plains,
		Island,
		Swamp,
		Mountain,
		Forest,
		Human,
		Goblin,
		Orc,
		Skeleton,
		Horse,
		Rat,
		Zombie,
		Shade,
		Frog,
		Bird,
		Beast,
		Nightmare,
		Knight,
		Assassin,
		Warrior,
		Cleric,
		Wizard,
		Wall,
		Shaman,
		Vampire,
		Construct,
		Soldier,
		Monk,
		Angel,
		Spirit,
		Griffin,
		Cat,
		Giant,
		Antelope,
		Pegasus,
		Ox,
		Sphinx,
		Artificer,
		Serpent,
		Faerie,
		Rogue,
		Merfolk,
		Vedalken,
		Illusion,
		Drake,
		Starfish,
		Djinn,
		Elemental,
		Slug,
		Elf,
		Horror,
		Imp,
		Druid,
		Demon,
		Insect,
		Centaur,
		Archer,
		Dragon,
		Lizard,
		Hellion,
		Boar,
		Berserker,
		Dryad,
		Spider,
		Scout,
		Wolf,
		Troll,
		Wurm,
		Hound,
		Fish,
		Chimera,
		Equipment,
		Golem,
		Juggernaut,
		Hydra,
		Rhino,
		Nissa,
		Gideon,
		Jace,
		Liliana,
		Chandra,
		Aura,
		Bat,
		Ally,
		Eldrazi,
		Drone,
		Processor,
		Kor,
		Fungus,
		Thopter,
		Phoenix,
		Minotaur,
		Octopus,
		Scion,
		Plant,
		Fox,
		Homunculus,
		Turtle,
		Kraken,
		Curse,
		Werewolf,
		Devil,
		Treefolk,
		Mole,
		Ooze,
		Shapeshifter,
		Arlinn,
		Nahiri,
		Scarecrow,
		Gargoyle,
		Sorin,
		Dwarf,
		Pilot,
		Camel,
		Goat,
		Hyena,
		Leviathan,
		Crab,
		Whale,
		Advisor,
		Aetherborn,
		Crocodile,
		Gremlin,
		Elephant,
		Monkey,
		Dovin,
		Saheeli,
		Vehicle,
		Snake,
		AssemblyWorker,
		Pirate,
		Ajani,
		Tezzeret,
		Cartouche,
		God,
		Naga,
		Jackal,
		Scorpion,
		Manticore,
		Hippo,
		Samut,
		Desert,
		Bolas,
		Avatar,
		Arcane,
		Dinosaur,
		Trilobite,
		Siren,
		Land,
		Vraska,
		Huatli,
		Treasure,
		Elder,
		Harpy,
		Angrath,
		Saproling,
		Karn,
		Saga,
		Unicorn,
		Homarid,
		Thrull,
		Specter,
		Jaya,
		Cyclops,
		Ape,
		Kavu,
		Teferi,
		Artifact,
		Ogre,
		Elk,
		Egg,
		Viashino,
		Basilisk,
		Bear,
		Satyr,
		Enchantment,
		Gate,
		Gorgon,
		Mutant,
		Salamander,
		Sheep,
		Domri,
		Jellyfish,
		Kaya,
		Ashiok,
		Davriel,
		Yanggu,
		Kasmina,
		Kiora,
		Nixilis,
		Ral,
		Sarkhan,
		Tamiyo,
		Teyo,
		Tibalt,
		Ugin,
		Vivien,
		Narset,
		Vanguard,
		Army,
		Citizen,
		Yanling,
		Food,
		Warlock,
		Noble,
		Peasant,
		Archon,
		Wolverine,
		Garruk,
		Oko,
		Will,
		Rowan,
		Gnome,
		Nymph,
		Demigod,
		Elspeth,
		Lamia,
		Calix,
		Xenagos,
		Elite,
		Tentacle,
		Reflection,
		Lhurgoyf,
		Cephalid,
		Nomad,
		Squirrel,
		Barbarian,
		Atog,
		Shark,
		Badger,
		Leech,
		Otter,
		Brushwagg,
		Lukka,
		Feather,
		Minion,
		Shrine,
		Dog,
		Emblem,
		Weird,
		Incarnation,
		Snow,
		Sponge,
		Masticore,
		Myr,
		EventRules,
		Basri,
	}

	public enum CardSuperType
	{
		None,
		Basic,
		Legendary,
	}

	public enum CardTransformType
	{
		SingleSided,
		DoubleSidedFront,
		DoubleSidedBack,
	}

	public enum CardType
	{
		Artifact,
		Creature,
		Enchantment,
		Instant,
		Land,
		Planeswalker,
		Tribal,
		Sorcery,
		Legendary,
		Spell,
		Support,
		PlaneswalkerState,
	}

	public enum CombatState
	{
		None,
		Attacker,
		Defender,
	}

	public enum CompanionConditionType
	{
		None,
		CardsWithEnterBattlefield,
		CardsWithActivate,
		CardsWithOddEvenBaseManaCost,
		CardsWithDifferentBaseManaCost,
		MulticoloredCards,
		CardsWithSubtypes,
		CardsWithSameCardType,
		CardsWithSpawnHumanEffect,
	}

	public enum ComparisonType
	{
		None,
		GreaterEqual,
		LessEqual,
		Greater,
		Less,
		Equal,
		DifferenceGreaterEqual,
		Range,
		Even,
		Odd,
	}

	public enum ConditionType
	{
		CardCount,
		Life,
		Target,
		Evergreen,
		Mana,
		GemCount,
		Location,
		CardsCastLastTurn,
		CardFirstCount,
		CardLastCount,
		AttackedCurrentTurn,
		CurrentTurn,
		RaidCount,
		NumberOfReinforcements,
		DamageTaken,
		CardsShareSameSubtype,
		CardsDontShareSameSubtype,
		AscendActive,
		LastPickOneTarget,
		CurrentChapter,
		Card,
		MatchBonus,
		AutoCastEnabled,
		IsReadyToCast,
		UsedPlaneswalkerAbility,
		DamageTakenOnThisTurn,
		LifeGainedOnThisTurn,
		LastSelectOneTarget,
		StoredMana,
		NonTokenCreatureGraveyardCount,
		PreviousLocation,
		DamageTakenOnLastTurn,
		NumberOfReinforcementsPlusCreature,
		Music,
		SpectacleMana,
		SelectedOption,
		AbilityCharge,
		LoyaltyCount,
		PlaneswalkerManaColor,
		DifferentCount,
		Adamant,
		CreatureGreatestPower,
		DifferentCardColorCount,
		DevotionCount,
		Ferocity,
		ExperienceCounter,
		Companion,
		CreatureLowestPower,
		CardsDestroyedThisTurn,
	}

	public enum ContextualTutorials
	{
		None = -1,
		BerserkerAttackTutorial = 0,
		SupportGemMatched,
		MeldTutorial,
		DefenderTutorial,
		SupportOwnershipTutorial,
		AutoCastOffTutorial,
		GraveyardCardTab,
		GraveyardCardItem,
		LoopPreventionSystem,
		CardVisualAid,
	}

	public enum ControlType
	{
		Any,
		Control,
		DontControl,
	}

	public enum CurrencyType
	{
		Soft = 0,
		Hard = 1,
		Elite = 3,
		Basic = 4,
		Premium = 5,
	}

	public enum DeckType
	{
		Beginner,
		Expert,
		Master,
		Custom,
	}

	public enum DiscountType
	{
		Discount = 1,
		BonusReward = 2,
	}

	public enum DurationType
	{
		Permanent,
		UntilEndOfTurn,
		UntilBeginningOfTurn,
		OnlyOnce,
		OnlyThisAbility,
	}

	public enum EncounterSpecialRulesType
	{
		CannotDrawCard,
		CannotShuffleDeck,
		CannotMatch,
		BoardSpecificGemTypes,
		CardsAlreadyInBattlefield,
		StaticBoard,
		StaticDeck,
		StaticPlaneswalker,
		CascadeLimit,
		CannotReplenishLibrary,
		LimitCardCopies,
		StartingHand,
		Enrage,
		Supercharge,
		ExtraDraw,
		StartingLoyalty,
		ExileInTutorial,
		SpawnCard,
		PlayerStartingHand,
		DrawCard,
		CannotDisableCard,
		CardStartDisabled,
		EventDeckAssigned,
		CannotQuit,
		StartingCardStack,
		CreateGraveyardGem,
	}

	public enum EncounterTutorialActionType
	{
		None,
		ShowHandPlayer,
		ShowHandOpponent,
		HideHand,
		ShowGraveyardPlayer,
		ShowHandCardFullscreen,
		HideHandCardFullscreen,
		FlipCardDetailFullscreen,
	}

	public enum EncounterTutorialBlockInputData
	{
		Board,
		Hand,
		Planeswalker,
		Reordering,
		CardFullView,
		PlaneswalkerView,
		AutoCast,
		SwitchCardList,
	}

	public enum EncounterTutorialEventType
	{
		None,
		OnEncounterStart,
		OnBeginTurn,
		OnMatch,
		OnCardReady,
		OnBeginCombat,
		OnHPLimit,
		OnObjectivesRewardsDone,
		OnBeginUpkeep,
		OnReinforce,
		OnReclaim,
		OnCastCard,
		OnGemActivitySpawned,
		OnGemActivityMatched,
		OnShowHand,
		OnShowVSScreenStartEncounter,
		OnShowVSScreenEndEncounter,
		OnLevelUpGained,
		OnReorderCardDrop,
		OnPlaneswalkerInfoClicked,
		OnSpellTarget,
		OnPlaneswalkerAbilityReady,
		OnPlaneswalkerAbilityClicked,
		OnCloseHand,
		OnAwaken,
		OnCardEnabled,
		OnCreatureAttack,
		OnDrawCard,
		OnMeld,
		OnExploreGem,
		OnPlaneswalkerGainState,
		OnPostCastCard,
		OnCardGainEvergreen,
		OnShowCardDetail,
		OnSelectCardAbility,
		OnActivateCardAbility,
		OnPostActivateCardAbility,
		OnMulligan,
		OnResourceful,
		OnShowGraveyardCardStack,
		OnReadyCastCard,
		OnMutationSelected,
		OnPromptMutationOption,
	}

	public enum EncounterTutorialPopupDismissType
	{
		ApproveButton,
		OnTrigger,
		Delay,
		Instant,
	}

	public enum EnumListType
	{
		CardFinderSourceType,
	}

	public enum EvenFilterType
	{
		DoNotFilter,
		Even,
		Odd,
	}

	public enum EventDeckAssignType
	{
		PerNode,
		PerEvent,
	}

	public enum EventEndType
	{
		Time,
		Health,
		Score,
	}

	public enum EventResultType
	{
		Any,
		Victory,
		Defeat,
		Draw,
	}

	public enum EvergreenType
	{
		Deathtouch,
		Defender,
		DoubleStrike,
		FirstStrike,
		Flying,
		Haste,
		Indestructible,
		Lifelink,
		Reach,
		Regeneration,
		Trample,
		Vigilance,
		Flash,
		Protection,
		Monstrous,
		Renowned,
		Berserker,
		Attacker,
		Token,
		Reinforced,
		Disabled,
		Hexproof,
		CantBeDrained,
		Devoid,
		Converge,
		Awaken,
		Unblockable,
		Menace,
		PreventDamage,
		CantAttack,
		Transform,
		Madness,
		Delirium,
		Meld,
		CantBlock,
		Cycle,
		Embalm,
		Aftermath,
		Eternalize,
		Generic,
		DoubleFace,
		PreventModifyCost,
		CantBeDestroyed,
		CantBeExiled,
		Ascend,
		Legendary,
		CantReinforce,
		PreventRaiseManaCost,
		PreventReinforcedStats,
		HasStoredMana,
		Copy,
		SplitCard,
		JumpStart,
		Mentor,
		Convoke,
		CantEnterBattlefield,
		EventCard,
		Riot,
		Adapted,
		Addendum,
		FakeRiot,
		Charmed,
		Bounce,
		MindControl,
		Vanguard,
		MarkedToDie,
		MarkedToReturn,
		Vanilla,
		ProtectionFromGreen,
		ProtectionFromRed,
		ProtectionFromBlue,
		ProtectionFromWhite,
		ProtectionFromBlack,
		ProtectionFromColorless,
		CantGetBuffed,
		TransformSuspended,
		TriggerOnExiledFromPlay,
		AdventureCharacter,
		AdventureStory,
		Impulse,
		CantGainMana,
		ReturningToOwner,
		Buried,
		Escape,
		Escaped,
		Devotion,
		Constellation,
		Enchanted,
		Divinity,
		Afflict,
		FakeBuried,
		ExperienceCounter,
		Heroic,
		Flashback,
		Mutate,
		Mutated,
		ForcedMutate,
		CantBeDisabled,
		BasicEvergreen,
		MarkedToBeExiled,
		BattlefieldPriority,
		Bravery,
		InfiniteMutate,
		Morbid,
		Renewal,
	}

	public enum ExclusiveLevel
	{
		None,
		BundleExclusive,
		FullArtExclusive,
		FromTheVaultExclusive,
		VanguardExclusive,
		ChallengeExclusive,
		EventExclusive,
	}

	public enum ExpirationType
	{
		Undefined,
		EndOfEvent,
		Duration,
		StartOfEvent,
	}

	public enum FormatType
	{
		Standard = 0,
		Legacy = 1,
		Standard2 = 2,
		Standard3 = 3,
		Standard4 = 4,
		Standard5 = 7,
		Standard6 = 8,
		Standard7 = 9,
		Standard8 = 10,
		Recent = 5,
		Origins = 6,
	}

	public enum GameEventDisplayType
	{
		Linear,
		Map,
		Brawl,
		FightingNodes,
		ChapterNodes,
		QuickBattle,
		DuelDecks,
	}

	public enum GameEventSubType
	{
		PVE,
		PVP,
		ADVENTURE,
		COALITIONCHALLENGE,
	}

	public enum GameEventType
	{
		PVE = 0,
		PVP = 12,
		PVE_SANBOX = 20,
		PVP_SANDBOX = 21,
		PVE_PVP = 22,
	}

	public enum GemAbilityType
	{
		Basic,
		Support,
		Activate,
		Shield,
		Energized,
		Adapted,
		Vanguard,
		GraveyardGem,
	}

	public enum GemDestroyPattern
	{
		Single,
		ThreeByThree,
		FiveByFive,
	}

	public enum HideRewardScreensType
	{
		ResultsPopup = 1,
		EventPreFightScreen = 2,
		StoryModePreFightScreen = 4,
		EventRewardsScreen = 8,
	}

	public enum HistoricFilterType
	{
		DoNotFilter,
		Historic,
		NotHistoric,
	}

	public enum LifeTimeType
	{
		None = 0,
		Original = 1,
		Permanent = 2,
		Temporary = 4,
		Any = -1,
	}

	public enum LocationType
	{
		None,
		Battlefield,
		Graveyard,
		Hand,
		Library,
		Sideboard,
		Staging,
		Exile,
		OutOfGame,
		Deck,
		Any,
		Swap,
		Event,
	}

	public enum ManaColor
	{
		None = 0,
		Colorless = 1,
		White = 2,
		Blue = 4,
		Black = 8,
		Red = 16,
		Green = 32,
		Multicolor = 64,
		Void = 128,
		Azorius = 6,
		Orzhov = 10,
		Dimir = 12,
		Esper = 14,
		Boros = 18,
		Izzet = 20,
		Jeskai = 22,
		Rakdos = 24,
		Mardu = 26,
		Grixis = 28,
		Yore = 30,
		Selesnya = 34,
		Simic = 36,
		Bant = 38,
		Golgari = 40,
		Abzan = 42,
		Sultai = 44,
		Witch = 46,
		Gruul = 48,
		Naya = 50,
		Temur = 52,
		Ink = 54,
		Jund = 56,
		Dune = 58,
		Glint = 60,
		Domain = 62,
	}

	public enum ManaColorFilterType
	{
		None,
		FirstCreature,
		PlaneswalkerColor,
		HighestDevotion,
		HighestManaBonus,
		TriggerColor,
		RandomColor,
	}

	public enum MatchBonusType
	{
		Permanent,
		UntilEndTurn,
		UntilBeginTurn,
	}

	public enum MatchmakingType
	{
		PlaneswalkerLevel = 0,
		ColorMastery = 1,
		None = 3,
	}

	public enum MultiplierType
	{
		Floor,
		Ceil,
		Round,
	}

	public enum NodeType
	{
		Encounter,
		Reward,
		Lore,
	}

	public enum ObjectivePeriod
	{
		OnEveryGameEnd,
		OnEventEnd,
		OnJoinEvent,
		DuringEvent,
	}

	public enum ObjectiveType
	{
		RewardNode,
		WinXGame,
		XDamageTaken,
		XCreatureCast,
		XSpellCast,
		XSupportCast,
		XHpRemaining,
		XRound,
		XEvergreen,
		XCreatureDead,
		XCreatureKilled,
		EventScore,
		LeaderboardRank,
		WinWithPWColors,
		Tier,
		Win,
		EventWinStreak,
		EncountersCompleted,
		EventOptIn,
		XSubTypeCast,
		GuildEventLeaderboardRank,
		GuildEventScore,
		GuildJoined,
		xEnergizedGems,
		WinWithThemedDeck,
		xCardsCycled,
		XSupportSubtypeCast,
		XDealDamageSingleTurn,
		XDealDamageOpponentSingleTurn,
		XDealDamageCreatureSingleTurn,
		XDealTotalDamageCreatureSingleTurn,
		XDealDamageSingleFight,
		XDealDamageOpponentSingleFight,
		XDealTotalDamageCreatureSingleFight,
		XDestroyCardSingleFight,
		XDestroyCardSingleTurn,
		XWinWithCard,
		XLoseCardSingleFight,
		XLoseCardSingleTurn,
		XCastCardSingleFight,
		XCastCardSingleTurn,
		XGainLifeSingleTurn,
		XGainLifeSingleFight,
		XDrawCardSingleTurn,
		XMoveCardFromGraveyardToHandOrBattlefieldSingleFight,
		XRoundAscend,
		XCountTargetReinforcements,
		EventResult,
		ProfileLevel,
		ProfileInventory,
		XSummonCardSingleTurn,
		XSummonCardSingleFight,
		ProfileSegment,
		XKillAnyCreatureSingleFight,
		UseLoyaltyAbility,
		UseVanguardAbility,
		ConvertGem,
		XFetchCardSingleTurn,
		XFetchCardSingleFight,
		XDrawCardSingleFight,
		XWinWithCardInGraveyardMission,
		XWinWithCardInOpponentGraveyard,
		XMatchGemColorFight,
	}

	public enum OnBoardingBehaviorType
	{
		None,
		FacebookLoggin,
		ReferralInvite,
	}

	public enum Operation
	{
		AddCard,
		RemoveCard,
	}

	public enum OpponentType
	{
		Static,
		Matchmaking,
		Bot,
	}
}
