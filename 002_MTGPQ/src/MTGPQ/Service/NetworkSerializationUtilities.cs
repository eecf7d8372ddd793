/*
 * Converts server records to client data objects. ConvertServerItemsToInfoItems reads each item's
 * Type string and sorts the items into typed InfoItems lists. Those lists, and purchase results,
 * can then be flattened into RewardData lists with one entry per currency amount or per item.
 * Overloads of SerializeProperties and DeserializeProperties move a model's property bag to and
 * from JSON through small internal classes, whose field names are the JSON keys. Most
 * deserializers log an error and return early on empty input or a JSON exception, which leaves the
 * target object untouched.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Data;
using Newtonsoft.Json;
using UnityEngine;

namespace MTGPQ.Service
{
    /// <summary>
    /// This class contains helper methos for serializing or deserializing data structures to and from json strings that are stored in remote databases
    /// </summary>
	public static class NetworkSerializationUtilities
    {
        /// <summary>
        /// Every JsonConvert call in this class uses these settings. TypeNameHandling.None means no
        /// "$type" metadata is written or honoured, so the generic argument alone decides the
        /// result type.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.None
        };

        #region Collection

        /// <summary>
        /// Builds new lists and copies the item references from infoItems into them. The
        /// CollectionInfo therefore never shares list instances with infoItems. Every source list
        /// is passed to AddRange, which throws if the list is null. EditGuildTokenIds is not
        /// carried over.
        /// </summary>
        public static CollectionInfo CreateCollection(InfoItems infoItems) {
            var stCollection        = new CollectionInfo();
            stCollection.Cards      = new List<CardInfo>();
            stCollection.Cards.AddRange(infoItems.Cards);
            stCollection.Planeswalkers = new List<PlaneswalkerInfo>();
            stCollection.Planeswalkers.AddRange(infoItems.Planeswalkers);
            stCollection.ClaimableRewards = new List<ClaimableRewardInfo>();
            stCollection.ClaimableRewards.AddRange(infoItems.ClaimableRewards);
            stCollection.Decks      = new List<DeckInfo>();
            stCollection.Decks.AddRange(infoItems.Decks);
            stCollection.FavoriteDecks = new List<FavoriteDeckInfo>();
            stCollection.FavoriteDecks.AddRange(infoItems.FavoriteDecks);
            return stCollection;
        }

        #endregion

        /// <summary>
        /// Appends one RewardData per count, all with the same type. For example, counts [100, 50]
        /// with CurrencySoft append two entries, Amount 100 and Amount 50. A zero count still
        /// produces an entry. lRewardCounts must be non-null because its Count is read first.
        /// </summary>
        public static void InsertRewardDataFromList(List<RewardData> lTargetList, List<int> lRewardCounts, RewardType eRewardType) {
            if (lRewardCounts.Count > 0) {
                for (int n = 0; n < lRewardCounts.Count; n++) {
                    RewardData rewardData = new RewardData();
                    rewardData.Amount     = lRewardCounts[n];
                    rewardData.RewardType = eRewardType;
                    lTargetList.Add(rewardData);
                }
            }
        }


        /// <summary>
        /// The output order is soft, hard and elite currency entries, then cards, then
        /// planeswalkers, then claimable rewards. Decks and favorite decks are not turned into
        /// rewards. The three currency lists must be non-null. When Items is present, its Cards,
        /// Planeswalkers and ClaimableRewards lists must also be non-null.
        /// </summary>
        public static RewardsData PurchaseResultToRewardsData(PurchaseResult purchaseResult) {
            var rewardsData = new RewardsData();
            rewardsData.Rewards = new List<RewardData>();

            // Parse currency data.
            InsertRewardDataFromList(rewardsData.Rewards, purchaseResult.SoftCurrency,
                RewardType.CurrencySoft);
            InsertRewardDataFromList(rewardsData.Rewards, purchaseResult.HardCurrency,
                RewardType.CurrencyHard);
            InsertRewardDataFromList(rewardsData.Rewards, purchaseResult.EliteCurrency,
                RewardType.CurrencyElite);

            // Parse item data.
            if (purchaseResult.Items != null) {
                // Each card becomes its own entry with Amount 1, keyed by StaticId. Two copies of
                // the same card produce two entries rather than one entry with Amount 2.
                for (int i = 0; i < purchaseResult.Items.Cards.Count; i++) {
                    CardInfo cardInfo    = purchaseResult.Items.Cards[i];
                    RewardData rewardData = new RewardData();
                    rewardData.Amount    = 1;
                    rewardData.RewardType = RewardType.UniqueCard;
                    rewardData.ProductId = cardInfo.StaticId;
                    rewardsData.Rewards.Add(rewardData);
                }

                for (int i = 0; i < purchaseResult.Items.Planeswalkers.Count; i++) {
                    PlaneswalkerInfo planeswalkerInfo = purchaseResult.Items.Planeswalkers[i];
                    RewardData rewardData             = new RewardData();
                    rewardData.Amount         = 1;
                    rewardData.RewardType     = RewardType.Planeswalker;
                    rewardData.ProductId      = planeswalkerInfo.StaticId;
                    rewardsData.Rewards.Add(rewardData);
                }

                for (int i = 0; i < purchaseResult.Items.ClaimableRewards.Count; i++) {
                    ClaimableRewardInfo claimableRewardInfo = purchaseResult.Items.ClaimableRewards[i];
                    RewardData rewardData             = new RewardData();
                    rewardData.Amount         = 1;
                    rewardData.RewardType     = RewardType.ClaimableReward;
                    rewardData.ProductId      = claimableRewardInfo.StaticId;
                    rewardsData.Rewards.Add(rewardData);
                }
            }

            return rewardsData;
        }

        /// <summary>
        /// Unlike PurchaseResultToRewardsData, a currency entry is added only when its amount is
        /// above zero, so zero or negative amounts produce nothing. For example, soft 0, hard 5 and
        /// one card give two rewards: CurrencyHard 5, then UniqueCard 1.
        /// </summary>
        public static List<RewardData> ConvertServerItemsToRewards(AddedRewards addedRewards) {
            var _Rewards = new List<RewardData>();
            // The items are converted, including their property JSON, before any currency entry is
            // built, but they are appended after the currency entries. Items with an unknown type
            // are logged and dropped during this step.
            InfoItems _InfoItems = ConvertServerItemsToInfoItems(addedRewards.AddedItems);

            // Create data objects for currency updates
            if (addedRewards.AddedSoftCurrency > 0) {
                RewardData rewardData = new RewardData();
                rewardData.Amount     = addedRewards.AddedSoftCurrency;
                rewardData.RewardType = RewardType.CurrencySoft;
                _Rewards.Add(rewardData);
            }
            if (addedRewards.AddedHardCurrency > 0) {
                RewardData rewardData = new RewardData();
                rewardData.Amount     = addedRewards.AddedHardCurrency;
                rewardData.RewardType = RewardType.CurrencyHard;
                _Rewards.Add(rewardData);
            }
            if (addedRewards.AddedEliteCurrency > 0) {
                RewardData rewardData = new RewardData();
                rewardData.Amount     = addedRewards.AddedEliteCurrency;
                rewardData.RewardType = RewardType.CurrencyElite;
                _Rewards.Add(rewardData);
            }

            // Create data objects for item updates
            for (int i = 0; i < _InfoItems.Cards.Count; i++) {
                CardInfo cardInfo    = _InfoItems.Cards[i];
                RewardData rewardData = new RewardData();
                rewardData.Amount         = 1;
                rewardData.RewardType     = RewardType.UniqueCard;
                rewardData.ProductId      = cardInfo.StaticId;
                _Rewards.Add(rewardData);
            }

            for (int i = 0; i < _InfoItems.Planeswalkers.Count; i++) {
                PlaneswalkerInfo planeswalkerInfo = _InfoItems.Planeswalkers[i];
                RewardData rewardData             = new RewardData();
                rewardData.Amount         = 1;
                rewardData.RewardType     = RewardType.Planeswalker;
                rewardData.ProductId      = planeswalkerInfo.StaticId;
                _Rewards.Add(rewardData);
            }

            for (int i = 0; i < _InfoItems.ClaimableRewards.Count; i++) {
                ClaimableRewardInfo claimableRewardInfo = _InfoItems.ClaimableRewards[i];
                RewardData rewardData             = new RewardData();
                rewardData.Amount         = 1;
                rewardData.RewardType     = RewardType.ClaimableReward;
                rewardData.ProductId      = claimableRewardInfo.StaticId;
                _Rewards.Add(rewardData);
            }

            return _Rewards;
        }

        /// <summary>
        /// Sorts each server item into the InfoItems list that matches its Type, using an exact and
        /// case-sensitive string match. Id and Static_id are turned into strings. The properties
        /// value is handed to the DeserializeProperties overload for the created type. Items are
        /// added straight into the new InfoItems' lists, which are not created here.
        /// </summary>
        public static InfoItems ConvertServerItemsToInfoItems(List<ServerItem> serverItems) {
            var infoItems = new InfoItems();

            for (int j = 0, jc = serverItems.Count; j < jc; j++) {
                var id = serverItems[j].Id.ToString();
                var staticId = serverItems[j].Static_id.ToString();
                var properties = serverItems[j].Properties;

                switch (serverItems[j].Type) {
                    // Each case builds its info object, sets Id and StaticId, and fills the rest
                    // from the properties. If that JSON is empty or bad, the object is still
                    // added, with only its ids set.
                    case "planeswalker": {
                        var planeswalkerInfo = new PlaneswalkerInfo();
                        planeswalkerInfo.Id = id;
                        planeswalkerInfo.StaticId = staticId;
                        DeserializeProperties(properties, planeswalkerInfo);
                        infoItems.Planeswalkers.Add(planeswalkerInfo);
                    }
                        break;
                    case "card": {
                        var cardInfo = new CardInfo();
                        cardInfo.Id = id;
                        cardInfo.StaticId = staticId;
                        DeserializeProperties(properties, cardInfo);
                        infoItems.Cards.Add(cardInfo);
                    }
                        break;
                    case "claimableReward": {
                        var claimableRewardInfo = new ClaimableRewardInfo();
                        claimableRewardInfo.Id = id;
                        claimableRewardInfo.StaticId = staticId;
                        DeserializeProperties(properties, claimableRewardInfo);
                        infoItems.ClaimableRewards.Add(claimableRewardInfo);
                    }
                        break;
                    // Only the instance id is kept for this type; the static id and the properties
                    // are ignored.
                    case "editGuildToken": {
                        infoItems.EditGuildTokenIds.Add(id);
                    }
                        break;
                    case "deck": {
                        var deckInfo = new DeckInfo();
                        deckInfo.Id = id;
                        deckInfo.StaticId = staticId;
                        DeserializeProperties(properties, deckInfo);
                        infoItems.Decks.Add(deckInfo);
                    }
                        break;
                    case "favoriteDeck": {
                        var favInfo = new FavoriteDeckInfo();
                        favInfo.Id = id;
                        favInfo.StaticId = staticId;
                        DeserializeProperties(properties, favInfo);
                        infoItems.FavoriteDecks.Add(favInfo);
                    }
                        break;
                    // An unrecognised type is logged as a warning and skipped, and the loop goes
                    // on with the next item.
                    default:
                        Debug.LogWarning(string.Format(
                                             "[NetworkProfileService] Unknown ServerItem.Type '{0}' received when loading profile.",
                                             serverItems[j].Type));
                        break;
                }
            }

            return infoItems;
        }

        #region UserProfileInfo

        /// <summary>
        /// The JSON shape of a user profile's properties. Newtonsoft builds the object with this
        /// constructor and then sets only the keys that are present, so a missing key keeps the
        /// initializer value shown here.
        /// </summary>
        internal class UserProfileProperties {

            public UserProfileProperties() { }

            public string name          = string.Empty;
            public int softCurrency     = 0;
            public int hardCurrency     = 0;
            public int eliteCurrency = 0;
            public int basicCurrency = 0;
            public int premiumCurrency = 0;
            /// <summary>
            /// The nullable fields accept an explicit JSON null. A plain int field would reject a
            /// null value with a conversion exception.
            /// </summary>
            public int? gamesPlayed     = 0;
            public string currentEncounter = string.Empty;
            public long? currentGameStart = 0;
            public int? currentPlaneswalker = 0;
            public bool purchasedStarterPack = false;
            public int dailyRewardIndex = 0;
            public long dailyRewardLastClaimed = 0;
            public DateTime createdAt = new DateTime();
            public List<PlaneProperties> planes = new List<PlaneProperties>();
            public List<string> oneTimeOffers = new List<string>();
            public int maxPotions = 0;
            public int potionsUsed = 0;
            public long? updatePotionsTimestamp = 0;
            public List<PurchaseHistoryProperties> purchaseHistory = new List<PurchaseHistoryProperties>();
            public int colorMasteryRed = 0;
            public int colorMasteryBlue = 0;
            public int colorMasteryGreen = 0;
            public int colorMasteryBlack = 0;
            public int colorMasteryWhite = 0;
            public string referralCode = string.Empty;
            public string referralId = string.Empty;
            public string primaryReferrerId = string.Empty;
            public bool tester = false;
            public int rewardedInviteCount = 0;
            public bool cheater = false;
            public bool acceptedAgreement = false;
            /// <summary>
            /// These four have no initializer and stay null when the key is absent.
            /// DeserializeProperties copies them only when they are non-null.
            /// </summary>
            public List<PlayerSegmentTagData> playerSegmentTags;
            public PlayerCustomData playerCustomData;
            public PlayerMetaData playerMetaData;
            public  PlayerRestrictionData restrictions;
        }

        /// <summary>
        /// The plane, encounter and objective classes nest as planes, then encounters, then
        /// objectives. They mirror PlaneInfo, EncounterInfo and ObjectiveInfo field for field in
        /// both directions.
        /// </summary>
        internal class PlaneProperties
        {
            public PlaneProperties() { }

            public bool unlocked;
            public string id = string.Empty;
            public List<EncounterProperties> encounters = new List<EncounterProperties>();
        }

        internal class EncounterProperties
        {
            public EncounterProperties() { }

            public int completed;
            public bool unlocked;
            public string id = string.Empty;
            public string planeswalkerColors = string.Empty;
            public List<EncounterObjectiveProperties> objectives = new List<EncounterObjectiveProperties>();
        }

        internal class EncounterObjectiveProperties
        {
            public EncounterObjectiveProperties() { }

            public string id = string.Empty;
            public bool completed;
            public bool rewardClaimed;
            /// <summary>
            /// Defaults to true, so an objective entry without an "unlocked" key loads as unlocked.
            /// Planes and encounters without the key load as locked.
            /// </summary>
            public bool unlocked = true;
        }

        /// <summary>
        /// Copies only hard, soft and elite currency, plane progression and purchase history from
        /// info. Every other field is written with its initializer value, for example basicCurrency
        /// 0 and null segment tags. info.Currency is read without a check and must be non-null. A
        /// null Progression or PurchaseHistory is simply skipped.
        /// </summary>
        public static string SerializeProperties(UserProfileInfo info) {
            var data = new UserProfileProperties();
            data.hardCurrency = info.Currency.Hard;
            data.softCurrency = info.Currency.Soft;
            data.eliteCurrency = info.Currency.Elite;

            if (info.Progression != null) {
                // The Planes, Encounters and Objectives lists must be non-null whenever
                // Progression is set. Counts are cached before each loop.
                for(int i = 0, ic = info.Progression.Planes.Count; i < ic; i++) {
                    var planeInfo = info.Progression.Planes[i];
                    var stPlaneProp     = new PlaneProperties();
                    stPlaneProp.id      = planeInfo.Id;
                    stPlaneProp.unlocked = planeInfo.Unlocked;

                    for(int j = 0, jc = planeInfo.Encounters.Count; j < jc; j++) {
                        var encounterInfo = planeInfo.Encounters[j];
                        var encounterProp                 = new EncounterProperties();
                        encounterProp.id                  = encounterInfo.Id;
                        encounterProp.completed           = encounterInfo.Completed;
                        encounterProp.unlocked            = encounterInfo.Unlocked;
                        encounterProp.planeswalkerColors  = encounterInfo.PlaneswalkerColors;

                        for(int k = 0, kc = encounterInfo.Objectives.Count; k < kc; k++) {
                            var objectiveInfo = encounterInfo.Objectives[k];
                            var objectiveProp                   = new EncounterObjectiveProperties();
                            objectiveProp.id                    = objectiveInfo.Id;
                            objectiveProp.completed             = objectiveInfo.Completed;
                            objectiveProp.rewardClaimed         = objectiveInfo.RewardClaimed;
                            objectiveProp.unlocked              = objectiveInfo.Unlocked;
                            encounterProp.objectives.Add( objectiveProp );
                        }

                        stPlaneProp.encounters.Add( encounterProp );
                    }

                    data.planes.Add( stPlaneProp );
                }
            }

            if (info.PurchaseHistory != null) {
                for(int i = 0, ic = info.PurchaseHistory.Purchases.Count; i < ic; i++) {
                    var purchaseInfo = info.PurchaseHistory.Purchases[i];
                    var purchaseHistory 				= new PurchaseHistoryProperties();
                    purchaseHistory.id 					= purchaseInfo.Id;
                    purchaseHistory.lastPurchaseTime 	= purchaseInfo.LastPurchaseTime;
                    purchaseHistory.quantityPurchased 	= purchaseInfo.QuantityPurchased;
                    data.purchaseHistory.Add(purchaseHistory);
                }
            }

            return JsonConvert.SerializeObject(data, SerializerSettings);
        }

        /// <summary>
        /// Reads the profile JSON and writes it over info. It creates any missing containers first,
        /// then overwrites the scalar fields. Planes and purchase history are cleared and rebuilt,
        /// so old entries are replaced, not merged. The four optional objects are replaced only
        /// when the JSON holds them, so an absent key keeps the previous value. On empty input or a
        /// parse exception it logs and returns with info unchanged.
        /// </summary>
        public static void DeserializeProperties(string json, UserProfileInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for UserProfileInfo failed, json string is null");
                return;
            }

            UserProfileProperties data = null;
            try
            {
                data = JsonConvert.DeserializeObject<UserProfileProperties>(json, SerializerSettings);
            }
            catch (Exception e )
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for UserProfileInfo failed; " + e.Message + "");
                return;
            }

            // Logs the raw JSON only when the profile's debug flag is set.
            if (ApplicationContextProxy.UserProfile.LogDebug)
            {
                Debug.Log("[Profile] Properties : " + json);
            }

            // Creates any missing containers so the assignments and Clear calls below always have
            // a target.
            if (info.Currency == null) {
                info.Currency = new CurrencyInfo();
            }

            if (info.Progression == null) {
                info.Progression = new ProgressionInfo();
                info.Progression.Planes = new List<PlaneInfo>();
            }

            if (info.PurchaseHistory == null) {
                info.PurchaseHistory = new PurchaseHistory();
                info.PurchaseHistory.Purchases = new List<PurchaseHistoryInfo>();
            }
			
			info.Currency.Elite 				= data.eliteCurrency;
			info.Currency.Hard 					= data.hardCurrency;
			info.Currency.Soft 					= data.softCurrency;
			info.Currency.Basic = data.basicCurrency;
			info.Currency.Premium = data.premiumCurrency;
			
			// Planes are cleared here and rebuilt from data.planes in the loop further down.
			info.Progression.Planes.Clear();
			
			info.DailyRewardIndex               = data.dailyRewardIndex;
			info.DailyRewardLastClaimed         = data.dailyRewardLastClaimed;
			// CreatedAt is stored as milliseconds since the launch date, not as a DateTime; see
			// ParseDate.
			info.CreatedAt                      = ParseDate(data.createdAt);
			info.UsedPotions                    = data.potionsUsed;
			info.MaxPotions                     = data.maxPotions;
			// A null timestamp becomes 0.
			info.UsedPotionsTimestamp           = data.updatePotionsTimestamp != null ? (long) data.updatePotionsTimestamp : 0;
			info.PurchasedStarterPack           = data.purchasedStarterPack;
			// Cleared here and refilled at the end only if data.purchaseHistory is non-null. A
			// JSON null for that key therefore leaves the history empty.
			info.PurchaseHistory.Purchases.Clear();
			info.ColorMasteryRed 				= data.colorMasteryRed;
			info.ColorMasteryBlue 				= data.colorMasteryBlue;
			info.ColorMasteryGreen 				= data.colorMasteryGreen;
			info.ColorMasteryBlack 				= data.colorMasteryBlack;
			info.ColorMasteryWhite 				= data.colorMasteryWhite;
			info.Tester 						= data.tester;
			info.Cheater                        = data.cheater;
			info.ReferralCode 					= data.referralCode;
			info.ReferrerId 					= data.referralId;
			info.PrimaryReferrerId              = data.primaryReferrerId;
			info.RewardedInviteCount 			= data.rewardedInviteCount;
			info.AcceptedAgreement =    data.acceptedAgreement;
            if (data.playerSegmentTags != null) {
                info.PlayerSegmentTags = data.playerSegmentTags;
            }

            if (data.playerCustomData != null) {
                info.PlayerCustomData = data.playerCustomData;
            }

            if (data.playerMetaData != null) {
                info.PlayerMetaData = data.playerMetaData;
            }

            if (data.restrictions != null) {
                info.Restrictions = data.restrictions;
            }

            // Each plane, encounter and objective is copied into a new info object with a new
            // list, so nothing is shared with the parsed data.
            for(int i = 0, ic = data.planes.Count; i < ic; i++) {
                var propPlane = data.planes[i];
                var planeinfo = new PlaneInfo();
                planeinfo.Id            = propPlane.id;
                planeinfo.Unlocked      = propPlane.unlocked;
                planeinfo.Encounters    = new List<EncounterInfo>();

                for(int j = 0, jc = propPlane.encounters.Count; j < jc; j++) {
                    var propEncounter           = propPlane.encounters[j];
                    var stEncounter             = new EncounterInfo();
                    stEncounter.Id              = propEncounter.id;
                    stEncounter.Completed       = propEncounter.completed;
                    stEncounter.Unlocked        = propEncounter.unlocked;
                    stEncounter.Objectives      = new List<ObjectiveInfo>();
                    stEncounter.PlaneswalkerColors = propEncounter.planeswalkerColors;
                    for(int k = 0, kc = propEncounter.objectives.Count; k < kc; k++) {
                        var propObjective = propEncounter.objectives[k];
                        var stObjective     = new ObjectiveInfo();
                        stObjective.Id      = propObjective.id;
                        stObjective.RewardClaimed = propObjective.rewardClaimed;
                        stObjective.Unlocked = propObjective.unlocked;
                        stObjective.Completed = propObjective.completed;
                        stEncounter.Objectives.Add(stObjective);
                    }

                    planeinfo.Encounters.Add(stEncounter);
                }

			    info.Progression.Planes.Add(planeinfo);
            }

            // This check is needed because an explicit JSON null replaces the empty-list
            // initializer.
            if (data.purchaseHistory != null) {
                for (int i = 0, ic = data.purchaseHistory.Count; i < ic; i++) {
                    var propPurchaseHistory         = data.purchaseHistory[i];
                    var stPurchaseHistory           = new PurchaseHistoryInfo();
                    stPurchaseHistory.Id            = propPurchaseHistory.id;
                    stPurchaseHistory.LastPurchaseTime  = propPurchaseHistory.lastPurchaseTime;
                    stPurchaseHistory.QuantityPurchased = propPurchaseHistory.quantityPurchased;
                    info.PurchaseHistory.Purchases.Add(stPurchaseHistory);
                }
            }
        }

        /// <summary>
        /// Returns the milliseconds from the launch-date constant to stDateTime, with anything
        /// earlier clamped to 0. For example, a time 1.5 seconds after launch gives 1500, and any
        /// time before launch gives 0.
        /// </summary>
        public static double ParseDate(DateTime stDateTime) {
            double deltaTime = stDateTime.Subtract(MixpanelManager.LAUNCH_DATE).TotalMilliseconds;
            deltaTime = deltaTime > 0 ? deltaTime : 0;
            return deltaTime;
        }

        #endregion

        #region PlaneswalkerInfo

        /// <summary>
        /// Deck ids are stored as integers in JSON. PlaneswalkerInfo holds them as strings.
        /// </summary>
        internal class PlaneswalkerProperties
        {
            public int damagesTaken;
            public long? damageUpdateTime = 0;
            public int xp;
            public List<int> deck                   = new List<int>();
            public List<int> themeDecks             = new List<int>();
            public List<int> customDecks            = new List<int>();
        }

        /// <summary>
        /// Writes only the damage count and its timestamp. xp is written as 0 and the deck lists as
        /// empty arrays.
        /// </summary>
        public static string SerializeProperties(PlaneswalkerInfo info) {
            var data = new PlaneswalkerProperties
            {
                damagesTaken = info.DamageTaken,
                damageUpdateTime = info.DamageTakenTimestamp
            };
            return JsonConvert.SerializeObject(data, SerializerSettings);
        }

        #endregion

        #region CardInfo

        internal class CardProperties
        {
            public int quantity;
            public int xp;
            public List<CardBoosterOriginInfo> boosterPackIds = new List<CardBoosterOriginInfo>();
        }

        /// <summary>
        /// Writes quantity only; xp is written as 0 and boosterPackIds as an empty array.
        /// </summary>
        public static string SerializeProperties(CardInfo info) {
            var data = new CardProperties {quantity = info.Quantity};
            return JsonConvert.SerializeObject(data, SerializerSettings);
        }

        /// <summary>
        /// BoosterIds is set to the parsed list itself. A missing key gives an empty list from the
        /// initializer, while an explicit JSON null gives null.
        /// </summary>
        public static void DeserializeProperties(string json, CardInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for CardInfo failed, json string is null");
                return;
            }

            CardProperties data = null;
            try
            {
                data = JsonConvert.DeserializeObject<CardProperties>(json, SerializerSettings);
            }
            catch (Exception e)
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for CardInfo failed; " + e.Message + "");
                return;
            }

			info.Quantity       = data.quantity;
            info.BoosterIds     = data.boosterPackIds;
            info.Xp             = data.xp;
        }

        #endregion

        #region DeckInfo

        /// <summary>
        /// Parses into a temporary DeckInfo and copies seven members from it. The Id and StaticId
        /// already set by ConvertServerItemsToInfoItems are kept, whatever the JSON holds. Cards
        /// and Wishlist are assigned by reference from the temporary object.
        /// </summary>
        public static void DeserializeProperties(string json, DeckInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for DeckInfo failed, json string is null");
                return;
            }

            DeckInfo data = null;
            try
            {
                data = JsonConvert.DeserializeObject<DeckInfo>(json, SerializerSettings);
            }
            catch (Exception e)
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for DeckInfo failed; " + e.Message + "");
                return;
            }

			info.PlaneswalkerId         = data.PlaneswalkerId;
			info.Cards                  = data.Cards;
            info.Wishlist 				= data.Wishlist;
            info.Name 					= data.Name;
            info.RewardClaimed 			= data.RewardClaimed;
            info.Completed 				= data.Completed;
            info.IsThemeDeck			= data.IsThemeDeck;
        }

        #endregion

        #region FavoriteDeckInfo

        /// <summary>
        /// Works the same way as the DeckInfo overload: only DeckId is taken from the parsed
        /// object, so the ids set by the caller stay as they are.
        /// </summary>
        public static void DeserializeProperties(string json, FavoriteDeckInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for FavoriteDeckInfo failed, json string is null");
                return;
            }

            FavoriteDeckInfo data = null;
            try
            {
                data = JsonConvert.DeserializeObject<FavoriteDeckInfo>(json, SerializerSettings);
            }
            catch (Exception e)
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for FavoriteDeckInfo failed; " + e.Message + "");
                return;
            }

			info.DeckId         = data.DeckId;
        }

        #endregion

        #region ClaimableReward

        internal class ClaimableRewardProperties
        {

        }

        /// <summary>
        /// ClaimableRewardInfo has no properties to write, so the result is an empty string rather
        /// than a JSON object.
        /// </summary>
        public static string SerializeProperties(ClaimableRewardInfo info) {
            return string.Empty;
        }

        public static void DeserializeProperties(string json, ClaimableRewardInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for ClaimableRewardInfo failed, json string is null");
                return;
            }
        }

        #endregion

        #region LocalMessage

        /// <summary>
        /// Both call-to-action fields start as new objects, so they are non-null when their keys
        /// are absent. variables stays null unless the key is present.
        /// </summary>
        internal class MessageProperties
        {
            public CallToActionData callToAction1 = new CallToActionData();
            public CallToActionData callToAction2 = new CallToActionData();
			public WidgetSize size;
			public WidgetCategory category;
            public int priority;
            public bool showCountdown;
            public List<string> variables;
            public ReferralType referralType;
        }

        /// <summary>
        /// Unlike the other overloads, this one has no try/catch, so malformed JSON throws to the
        /// caller. The parsed values go to two places: the message gets the display fields and
        /// entryData gets the priority.
        /// </summary>
        public static void DeserializeProperties(string json, ActivityLogMessageData message, ActivityLogEntryData entryData) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for Message failed, json string is null");
                return;
            }

            var properties = JsonConvert.DeserializeObject<MessageProperties>(json, SerializerSettings);
            message.CallToAction1 = properties.callToAction1;
            message.CallToAction2 = properties.callToAction2;
            message.ExpirationCountdown = properties.showCountdown;
            message.Size = properties.size;
            message.Category = properties.category;
            // A missing or null variables list becomes an empty list, so message.Variables is
            // never null after this call.
            if (properties.variables != null) {
                message.Variables = properties.variables;
            } else {
                message.Variables = new List<string>();
            }
            message.ReferralType = properties.referralType;

            // We don't have a server representation of entry data which wraps the
            // message data, so we need to read it here.
            entryData.Priority = properties.priority;
        }

        #endregion

        #region PurchaseHistory

        /// <summary>
        /// The purchase history record is used both when writing the profile and when reading it.
        /// An absent key keeps the initializer: an empty id or a zero count.
        /// </summary>
        internal class PurchaseHistoryProperties
        {
            public string id                    = string.Empty;
            public long lastPurchaseTime        = 0;
            public int quantityPurchased        = 0;
        }

        #endregion

        #region PlaneswalkerInfo

        /// <summary>
        /// Builds new ThemeDecks and CustomDecks lists on every call, replacing the previous ones.
        /// The integer ids become strings; for example, themeDecks [12, 7] become "12" and "7". A
        /// missing key gives an empty list from the initializer.
        /// </summary>
        public static void DeserializeProperties(string json, PlaneswalkerInfo info) {
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for PlaneswalkerInfo failed, json string is null");
                return;
            }

            PlaneswalkerProperties data = null;
            try
            {
                data = JsonConvert.DeserializeObject<PlaneswalkerProperties>(json, SerializerSettings);
            }
            catch (Exception e)
            {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for PlaneswalkerInfo failed; " + e.Message + "");
                return;
            }

			info.DamageTaken            = data.damagesTaken;
            info.DamageTakenTimestamp   = data.damageUpdateTime!= null ? (long) data.damageUpdateTime : 0;
			info.Xp 					= data.xp;
			info.ThemeDecks 			= new List<string>();
            for(int i = 0, ic = data.themeDecks.Count; i < ic; i++) {
        		info.ThemeDecks.Add(data.themeDecks[i].ToString());
            }

			info.CustomDecks 			= new List<string>();
            for(int i = 0, ic = data.customDecks.Count; i < ic; i++) {
        		info.CustomDecks.Add(data.customDecks[i].ToString());
            }
        }

        #endregion

        /// <summary>
        /// Wraps the raw value in a one-field JSON object so that Newtonsoft's own date parsing
        /// reads it. The value is inserted without escaping, so a quote in sValue breaks the JSON.
        /// Any failure is logged and returns default(DateTime).
        /// </summary>
        public static DateTime DeserializeDateValue(string sValue) {
            try {
                string sJson  = string.Format("{{\"d\":\"{0}\"}}", sValue);
			    var data    = JsonConvert.DeserializeObject<DummyDate>(sJson, SerializerSettings);
			    return data.d;
            } catch(Exception e) {
                Debug.LogError("[NetworkProfileService] DeserializeProperties for UserProfileInfo failed; " + e.Message + ""); 
            }
			return new DateTime();
        }

        /// <summary>
        /// A holder for DeserializeDateValue. Its field name must stay "d" to match the key written
        /// into the wrapper.
        /// </summary>
        private class DummyDate
        {
            public DateTime d;
        }
    }
}
