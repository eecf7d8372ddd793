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
		// The pools of the booster opening's cards, of the fight scene's views and of the menus' cards
		public const string BoosterOpeningPoolName = "BoosterOpening";
		public const string kGameSceneViewPoolName = "GameSceneView";
		public const string kMenuCardPoolName = "MenuCards";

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
		/// The support tickets the screens open, by subject
		/// </summary>
		public const string kHelpshiftColorMasteryTicket = "color_mastery";
		public const string kHelpshiftVIPTicket = "vip";
		public const string kHelpshiftPlayerProfileTicket = "player_profile";
		public const string kHelpshiftCardPreviewTicket = "card_preview";
		public const string kHelpshiftBoosterCraftingTicket = "booster_crafting";

		// The localization key of "Level {0}"
		public const string kLocGeneralLevelKey = "General_Level";

		/// <summary>
		/// The art cache: the textures it holds at most, and how many it frees when full (0: no limit, the devices with little memory set one)
		/// </summary>
		public static int kArtItemMax = 0;
		public static int kArtItemReap = 0;

		// The evergreens a creature can be given as a basic evergreen (EvergreenType.BasicEvergreen)
		public static readonly List<EvergreenType> kBasicEvergreen = new List<EvergreenType> { EvergreenType.Deathtouch, EvergreenType.DoubleStrike, EvergreenType.FirstStrike,
			EvergreenType.Flying, EvergreenType.Haste, EvergreenType.Hexproof, EvergreenType.Indestructible, EvergreenType.Lifelink, EvergreenType.Menace, EvergreenType.Reach,
			EvergreenType.Trample, EvergreenType.Vigilance };

		// The audio playlists of the fight, the menus and the deck building
		public const string kMusicGame = "Game";
		public const string kMusicMenus = "Menus";
		public const string kMusicDeck = "Deck";

		// The card and fight views
		// The colour of a card's type icon when the card has no valid target
		public static readonly UnityEngine.Color kNoTargetColor = UnityEngine.Color.gray;

		// A card's size shown as a preview, and a full-art card's art and card at that size (a card's 5:7 proportions; no layout is measured here)
		public static readonly UnityEngine.Vector2 kPreviewReference = new UnityEngine.Vector2(400, 560);
		public static readonly UnityEngine.Vector2 kPreviewReferenceFullArt = new UnityEngine.Vector2(400, 560);
		public static readonly UnityEngine.Vector2 kPreviewReferenceFullArtCard = new UnityEngine.Vector2(400, 560);

		// The size of a creature's art on the battlefield
		public static readonly UnityEngine.Vector2 kCreatureReference = new UnityEngine.Vector2(160, 160);

		// The sizes of a card's art texture by its layout: default, saga (tall), splash screen (double), full art (the proportions the card views' fullscreen art takes)
		public static readonly UnityEngine.Vector2 kTextureSizeReference = new UnityEngine.Vector2(512, 512);
		public static readonly UnityEngine.Vector2 kTextureSizeReferenceTall = new UnityEngine.Vector2(219, 512);
		public static readonly UnityEngine.Vector2 kTextureDoubleSizeReference = new UnityEngine.Vector2(1024, 1024);
		public static readonly UnityEngine.Vector2 kTextureFullArtSizeReference = new UnityEngine.Vector2(512, 716);

		// The input resolver of a recorded fight's player: its inputs played again by the recorded player's controller
		public const string kReplayResolver = "UserInputRecordPlayerController";

		// The fullscreen inventory's cards
		// A card's size in the inventory list (half the preview, 5:7) and a slim card's strip in a deck list (the preview's width; no layout is measured here)
		public static readonly UnityEngine.Vector2 kCardInventoryReference = new UnityEngine.Vector2(200, 280);
		public static readonly UnityEngine.Vector2 kSlimReference = new UnityEngine.Vector2(400, 80);

		// The colour mastery's platinum popup
		// The training plane of the SOI tutorial the popup leads to (the game data of this version holds no plane)
		public const string kTrainingSOIPlaneId = "plane_training_soi";

		// The size of a planeswalker's slim art (an event encounter's banner)
		public static readonly UnityEngine.Vector2 kSlimPlaneswalkerReference = new UnityEngine.Vector2(400, 80);
	}
}
