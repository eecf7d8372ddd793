using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ
{
	public static class Constants
	{
		/// <summary>
		/// The fight's board: its size, and the gem count of a line that grants a bonus swap
		/// </summary>
		public const int kGridWidth = 7;
		public const int kGridHeight = 7;
		public const int kBonusMatchCount = 4;

		public const int kMaxHandSize = 5;

		/// <summary>
		/// The cards a deck holds at most
		/// </summary>
		public const int kMaxCardsInDeck = 10;

		/// <summary>
		/// The art folder of the backgrounds
		/// </summary>
		public const string kBackgroundSubPath = "Backgrounds/";
		public const string kBoosterIngredientsSubPath = "BoosterIngredients/";
		public const string kIconsSubPath = "Icons/";

		/// <summary>
		/// Rewards that only change the player's state on the server (unlocks, segments): no reward list shows them
		/// </summary>
		public static readonly List<RewardType> InvisibleRewards = new List<RewardType> { RewardType.UnlockEncounter, RewardType.UnlockPlane, RewardType.UnlockObjective,
			RewardType.JoinSegment, RewardType.LeaveSegment, RewardType.RemovePlaneswalker };

		/// <summary>
		/// Mana of matches goes to the cards in hand of its colour, not to a shared pool
		/// </summary>
		public const bool kUseManaPool = false;

		/// <summary>
		/// True in the bot-against-bot simulation, whose planeswalkers play kSimulationColors
		/// </summary>
		public const bool kSimulation = false;
		public static readonly ManaData kSimulationColors = new ManaData();

		public static readonly List<GemType> kGemTypes = new List<GemType> { GemType.White, GemType.Blue, GemType.Black, GemType.Red, GemType.Green, GemType.Planeswalker };
		public static readonly List<ManaColor> kManaColors = new List<ManaColor> { ManaColor.White, ManaColor.Blue, ManaColor.Black, ManaColor.Red, ManaColor.Green };

		public const string kVFXPoolName = "VFX";
		public const string kIconsPoolName = "Icons";

		/// <summary>
		/// Key of a server message's localization map whose value is a localization key rather than a text
		/// </summary>
		public const string kServerMessageLocMarker = "locKey";

		/// <summary>
		/// How many characters of a long server answer a debug log shows
		/// </summary>
		public const int kDebugStringLength = 1024;

		public const string kHelpshiftEnabledKey = "helpshift_enabled";

		/// <summary>
		/// The art cache: the textures it holds at most, and how many it frees when full (0: no limit, the devices with little memory set one)
		/// </summary>
		public static int kArtItemMax = 0;
		public static int kArtItemReap = 0;

		// The evergreens a creature can be given as a basic evergreen (EvergreenType.BasicEvergreen)
		public static readonly List<EvergreenType> kBasicEvergreen = new List<EvergreenType> { EvergreenType.Deathtouch, EvergreenType.DoubleStrike, EvergreenType.FirstStrike,
			EvergreenType.Flying, EvergreenType.Haste, EvergreenType.Hexproof, EvergreenType.Indestructible, EvergreenType.Lifelink, EvergreenType.Menace, EvergreenType.Reach,
			EvergreenType.Trample, EvergreenType.Vigilance };

		// The audio playlist of the fight
		public const string kMusicGame = "Game";

		// issue 19
		// The localization key of "Level {0}"
		public const string kLocGeneralLevelKey = "General_Level";
	}
}
