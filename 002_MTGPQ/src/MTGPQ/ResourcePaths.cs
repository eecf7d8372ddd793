/*
 * Builds, once per run, the on-disk locations of the game's static data. Most fields name a single
 * .bytes file under a GameData/StaticData folder one level above Application.dataPath, a few name
 * whole folders, and one is a bare name. Each readonly field is computed when the class is first
 * touched and does not change afterwards, so every caller reading a field gets the same string.
 * The class holds no other state and needs no setup call.
 */
using System.IO;
using UnityEngine;

namespace MTGPQ
{
    public static class ResourcePaths
    {
        /// <summary>
        /// A compile-time constant rather than a computed path, so its value is copied into each
        /// caller at build time and is not rooted at Application.dataPath; it is only the bare name
        /// shown.
        /// </summary>
        public const string Localization        = "Localization";

        /// <summary>
        /// The leading "../" steps out of the data folder. Path.Combine only joins the two strings
        /// and does not collapse the "..", so with a data folder of /Game/App_Data the stored
        /// string still holds /Game/App_Data followed by
        /// ../GameData/StaticData/ActivityLogEntries.bytes, which the file system resolves to
        /// /Game/GameData/StaticData/ActivityLogEntries.bytes.
        /// </summary>
        public static readonly string ActivityLogEntries = Path.Combine(Application.dataPath, "../GameData/StaticData/ActivityLogEntries.bytes");
        public static readonly string ActivityLogWidgets = Path.Combine(Application.dataPath, "../GameData/StaticData/ActivityLogWidgets.bytes");
        public static readonly string BoosterProducts = Path.Combine(Application.dataPath, "../GameData/StaticData/BoosterProducts.bytes");
        public static readonly string BotParameters = Path.Combine(Application.dataPath, "../GameData/StaticData/BotParameters.bytes");
        public static readonly string BoxProducts = Path.Combine(Application.dataPath, "../GameData/StaticData/BoxProducts.bytes");
        /// <summary>
        /// Unlike its neighbours this entry has no "../", so it points at a GameData/Cards folder
        /// inside the data folder itself. It ends in a separator, so a file name can be appended by
        /// plain string concatenation.
        /// </summary>
        public static readonly string Cards = Path.Combine(Application.dataPath, "GameData/Cards/");
        public static readonly string CardConversions = Path.Combine(Application.dataPath, "../GameData/StaticData/CardConversions.bytes");
        public static readonly string CardSets = Path.Combine(Application.dataPath, "../GameData/StaticData/CardSets.bytes");
        public static readonly string CardSetGroups = Path.Combine(Application.dataPath, "../GameData/StaticData/CardSetGroups.bytes");
        public static readonly string DailyRewards = Path.Combine(Application.dataPath, "../GameData/StaticData/DailyRewards.bytes");
        public static readonly string Decks = Path.Combine(Application.dataPath, "../GameData/StaticData/Decks.bytes");
        public static readonly string Environments = Path.Combine(Application.dataPath, "../GameData/StaticData/Environments.bytes");
        public static readonly string FutureReleases = Path.Combine(Application.dataPath, "../GameData/StaticData/FutureReleases.bytes");
        public static readonly string GameConfigurations = Path.Combine(Application.dataPath, "../GameData/StaticData/GameConfigurations.bytes");
        public static readonly string GameEvents = Path.Combine(Application.dataPath, "../GameData/StaticData/GameEvents.bytes");
        public static readonly string GiftRewards = Path.Combine(Application.dataPath, "../GameData/StaticData/GiftRewards.bytes");
        public static readonly string GuildIcons = Path.Combine(Application.dataPath, "../GameData/StaticData/GuildIcons.bytes");
        public static readonly string LevelProgression = Path.Combine(Application.dataPath, "../GameData/StaticData/LevelProgression.bytes");
        public static readonly string Planes = Path.Combine(Application.dataPath, "../GameData/StaticData/Planes.bytes");
        public static readonly string Planeswalkers = Path.Combine(Application.dataPath, "../GameData/StaticData/Planeswalkers.bytes");
        public static readonly string ProductCategories = Path.Combine(Application.dataPath, "../GameData/StaticData/ProductCategories.bytes");
        public static readonly string Products = Path.Combine(Application.dataPath, "../GameData/StaticData/Products.bytes");
        public static readonly string Promotions = Path.Combine(Application.dataPath, "../GameData/StaticData/Promotions.bytes");
        public static readonly string Series = Path.Combine(Application.dataPath, "../GameData/StaticData/Series.bytes");
        public static readonly string Simulator = Path.Combine(Application.dataPath, "../GameData/StaticData/Simulator.bytes");
        public static readonly string SplashScreens = Path.Combine(Application.dataPath, "../GameData/StaticData/SplashScreens.bytes");
        public static readonly string Tiers = Path.Combine(Application.dataPath, "../GameData/StaticData/Tiers.bytes");
        public static readonly string StoryMode = Path.Combine(Application.dataPath, "../GameData/StaticData/StoryMode.bytes");
        public static readonly string SalvageEntities = Path.Combine(Application.dataPath, "../GameData/StaticData/SalvageEntities.bytes");

        public static readonly string ProfileCustomizationItem = Path.Combine(Application.dataPath, "../GameData/StaticData/ProfileCustomizationItem.bytes");
        public static readonly string ProfileProgressRewards = Path.Combine(Application.dataPath, "../GameData/StaticData/ProfileProgressRewards.bytes");

        public static readonly string VipPlans = Path.Combine(Application.dataPath, "../GameData/StaticData/VipPlans.bytes");
        public static readonly string VipTiers = Path.Combine(Application.dataPath, "../GameData/StaticData/VipTiers.bytes");
        public static readonly string CardFamiliy = Path.Combine(Application.dataPath, "../GameData/StaticData/CardFamiliy.bytes");

        /// <summary>
        /// Only the path string is built here; nothing in this class checks that the file exists.
        /// </summary>
        public static readonly string AnalyticsKeyValue = Path.Combine(Application.dataPath, "../GameData/StaticData/AnalyticsKeyValue.bytes");

        /// <summary>
        /// The next four entries name folders rather than files and carry no trailing separator, so
        /// a file inside one needs another Path.Combine or an explicit separator before its name.
        /// </summary>
        public static readonly string GamePlaneswalkersResourcePath = Path.Combine(Application.dataPath, "../GameData/Planeswalkers");
        public static readonly string GameStoryModeResourcePath = Path.Combine(Application.dataPath, "../GameData/StoryMode");
        public static readonly string BoosterProductsResourcePath = Path.Combine(Application.dataPath, "../GameData/BoosterProducts");
        public static readonly string ProductsResourcePath = Path.Combine(Application.dataPath, "../GameData/Products");
    }
}
