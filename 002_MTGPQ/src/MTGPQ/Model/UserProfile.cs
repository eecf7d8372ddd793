using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Model
{
	/// <summary>
	/// The player's profile: the login kept on the device (PlayerPrefs) and the profile the game server sends
	/// </summary>
	public class UserProfile
	{
		private const string kProfileIdKey = "UserProfile.ProfileId";
		private const string kTokenKey = "UserProfile.Token";
		private const string kIdentifierKey = "UserProfile.Identifier";
		private const string kFbIdKey = "UserProfile.FbId";
		private const string kFbTokenKey = "UserProfile.FbToken";
		private const string kValidInfoKey = "UserProfile.ValidInfo";
		private const string kGuestAutoLoginKey = "UserProfile.GuestAutoLogin";
		private const string kFacebookAutoLoginKey = "UserProfile.FacebookAutoLogin";
		private const string kRatedVersionKey = "UserProfile.RatedVersion";
		private const string kAcceptedAgreementKey = "UserProfile.AcceptedAgreement";
		private const string kAutoCastCreatureKey = "UserProfile.AutoCastCreature";
		private const string kAutoCastSpellsKey = "UserProfile.AutoCastSpells";
		private const string kAutoCastSupportsKey = "UserProfile.AutoCastSupports";
		private const string kCurrentPlaneswalkerIdKey = "UserProfile.CurrentPlaneswalkerId";
		private const string kEventDecksKey = "UserProfile.EventDecks";

		private string _profileId = string.Empty;
		private string _token = string.Empty;
		private string _fbId = string.Empty;
		private string _fbToken = string.Empty;
		private UserProfileInfo _info;
		private string _username;
		private CollectionInfo _collectionInfo;
		private TutorialInfo _tutorials;
		private readonly Collection _collection = new Collection();
		private List<Message> _messages;
		private List<SpecialOfferData> _specialOffers;
		private string _playerSegmentTagsString;
		private PlayerVipInfo _vipInfo;
		private Vip _vip;
		private Progression _progression;
		private UserEventDecks _eventDecks;

		public event Action OnInfoUpdated;

		public bool Initialized { get; private set; }

		public bool ModifiedTutorial { get; set; }

		public int PotionsRemaining { get; private set; }

		public bool IgnoreServer { get; set; }

		public bool LogDebug { get; set; }

		public bool ValidInfo { get; set; }

		public bool GuestAutoLogin { get; set; }

		public bool FacebookAutoLogin { get; set; }

		public string Identifier { get; set; }

		public string ProfileId
		{
			get
			{
				return _profileId;
			}
		}

		public string Token
		{
			get
			{
				return _token;
			}
		}

		public string FbId
		{
			get
			{
				return _fbId;
			}
		}

		public string FbToken
		{
			get
			{
				return _fbToken;
			}
		}

		public string FBId
		{
			get
			{
				return _fbId;
			}
		}

		public string FBToken
		{
			get
			{
				return _fbToken;
			}
		}

		// The code other players enter to name the player as their referrer
		public string ReferralCode
		{
			get
			{
				return _info != null ? _info.ReferralCode : string.Empty;
			}
		}

		// The name the player chose, as the server last sent it (empty until the player chose one)
		public string Username
		{
			get
			{
				return _username;
			}
		}

		public bool HasFacebook
		{
			get
			{
				return !string.IsNullOrEmpty(_fbId);
			}
		}

		public bool Tester
		{
			get
			{
				return _info != null && _info.Tester;
			}
		}

		public TutorialInfo Tutorials
		{
			get
			{
				return _tutorials;
			}
		}

		public Collection Collection
		{
			get
			{
				return _collection;
			}
		}

		public CurrencyInfo Currency
		{
			get
			{
				return _info.Currency;
			}
		}

		// The player's VIP plans, built on the first look from what the server sent last
		public Vip Vip
		{
			get
			{
				if (_vip == null)
				{
					_vip = new Vip(_vipInfo);
				}
				return _vip;
			}
		}

		// The player's story mode progression, built on the first look from what the server sent last
		public Progression Progression
		{
			get
			{
				if (_progression == null)
				{
					_progression = new Progression(_info.Progression ?? new ProgressionInfo());
				}
				return _progression;
			}
		}

		// The inventory id of the planeswalker the player plays with, kept on the device
		public string CurrentPlaneswalkerId
		{
			get
			{
				return PlayerPrefs.GetString(kCurrentPlaneswalkerIdKey, string.Empty);
			}
			set
			{
				PlayerPrefs.SetString(kCurrentPlaneswalkerIdKey, value);
				PlayerPrefs.Save();
			}
		}

		// The planeswalker the player plays with: the one chosen last, else the first the player owns
		public Planeswalker CurrentPlaneswalker
		{
			get
			{
				Planeswalker planeswalker = _collection.GetPlaneswalker(CurrentPlaneswalkerId);
				if (planeswalker == null)
				{
					List<Planeswalker> owned = _collection.GetPlaneswalkers(false, false, false, true);
					planeswalker = owned.Count > 0 ? owned[0] : null;
				}
				return planeswalker;
			}
		}

		// The current planeswalker's first deck the player owns
		public Deck CurrentDeck
		{
			get
			{
				Planeswalker planeswalker = CurrentPlaneswalker;
				List<Deck> decks = planeswalker != null ? planeswalker.GetAllDecks(true) : new List<Deck>();
				return decks.Count > 0 ? decks[0] : null;
			}
		}

		public PlayerRestrictionData GetRestrictionData()
		{
			return _info != null ? _info.Restrictions : null;
		}

		// The player may buy the product: the player's restrictions don't list its SKU
		public bool IsAuthorizedToPurchase(string productId)
		{
			PlayerRestrictionData restrictions = GetRestrictionData();
			Entity product = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct(productId);
			ProductIAPCostData cost = product != null ? product.GetComponent<ProductIAPCostData>() : null;
			return restrictions == null || restrictions.Iap == null || cost == null || !restrictions.Iap.Contains(cost.Sku);
		}

		public bool PurchasedStarterPack()
		{
			return _info != null && _info.PurchasedStarterPack;
		}

		public void SetPurchasedStarterPack(bool bPurchased)
		{
			_info.PurchasedStarterPack = bPurchased;
		}

		// The rate-me prompt follows a good moment of the game, unless the player rated this version already
		public bool ShouldShowRateMe(bool bGoodMoment)
		{
			return bGoodMoment && PlayerPrefs.GetString(kRatedVersionKey, string.Empty) != Lorrorio.Unity.BuildTools.BuildInfo.AppVersionId;
		}

		// The settings of the device: which kinds of the player's cards cast themselves once ready (all, unless turned off)
		public bool AutoCastCreature
		{
			get { return PlayerPrefs.GetInt(kAutoCastCreatureKey, 1) == 1; }
			set { SetSetting(kAutoCastCreatureKey, value); }
		}

		public bool AutoCastSpells
		{
			get { return PlayerPrefs.GetInt(kAutoCastSpellsKey, 1) == 1; }
			set { SetSetting(kAutoCastSpellsKey, value); }
		}

		public bool AutoCastSupports
		{
			get { return PlayerPrefs.GetInt(kAutoCastSupportsKey, 1) == 1; }
			set { SetSetting(kAutoCastSupportsKey, value); }
		}

		private static void SetSetting(string sKey, bool bValue)
		{
			PlayerPrefs.SetInt(sKey, bValue ? 1 : 0);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Reads the login kept on the device; a device that kept none logs in as a guest
		/// </summary>
		public void Initialize()
		{
			_profileId = PlayerPrefs.GetString(kProfileIdKey, string.Empty);
			_token = PlayerPrefs.GetString(kTokenKey, string.Empty);
			Identifier = PlayerPrefs.GetString(kIdentifierKey, string.Empty);
			_fbId = PlayerPrefs.GetString(kFbIdKey, string.Empty);
			_fbToken = PlayerPrefs.GetString(kFbTokenKey, string.Empty);
			ValidInfo = PlayerPrefs.GetInt(kValidInfoKey, 0) == 1;
			GuestAutoLogin = PlayerPrefs.GetInt(kGuestAutoLoginKey, 1) == 1;
			FacebookAutoLogin = PlayerPrefs.GetInt(kFacebookAutoLoginKey, 0) == 1;
			Initialized = true;
		}

		public void Save()
		{
			PlayerPrefs.SetString(kProfileIdKey, _profileId);
			PlayerPrefs.SetString(kTokenKey, _token);
			PlayerPrefs.SetString(kIdentifierKey, Identifier ?? string.Empty);
			PlayerPrefs.SetString(kFbIdKey, _fbId);
			PlayerPrefs.SetString(kFbTokenKey, _fbToken);
			PlayerPrefs.SetInt(kValidInfoKey, ValidInfo ? 1 : 0);
			PlayerPrefs.SetInt(kGuestAutoLoginKey, GuestAutoLogin ? 1 : 0);
			PlayerPrefs.SetInt(kFacebookAutoLoginKey, FacebookAutoLogin ? 1 : 0);
			PlayerPrefs.Save();
		}

		// The player rated this version: the rate-me prompt no longer shows for it
		public void HasRatedThisVersion()
		{
			PlayerPrefs.SetString(kRatedVersionKey, Lorrorio.Unity.BuildTools.BuildInfo.AppVersionId);
			PlayerPrefs.Save();
		}

		// The login kept is no longer valid: the next start logs in again
		public void InvalidateLoginInfo()
		{
			ValidInfo = false;
		}

		public void InitAsFacebookUser(string token, DateTime expiration, string userId)
		{
			_fbToken = token;
			_fbId = userId;
		}

		public void ResetFbInfo()
		{
			_fbId = string.Empty;
			_fbToken = string.Empty;
		}

		// Keeps the login as it is after a reset (the Facebook login forgotten)
		public void PersistReset()
		{
			Save();
		}

		public bool IsLoggedIn()
		{
			return ValidInfo && !string.IsNullOrEmpty(_token);
		}

		public void InitAsGuestUser(string profileId, string token)
		{
			_profileId = profileId;
			_token = token;
		}

		public void CompleteFacebookUserInformation(string profileId, string token)
		{
			_profileId = profileId;
			_token = token;
		}

		public void ReInitToken(string token)
		{
			_token = token;
		}

		public void UpdateInfo(ServerProfile serverProfile)
		{
			UserProfileInfo info = new UserProfileInfo();
			NetworkSerializationUtilities.DeserializeProperties(serverProfile.Properties, info);
			_info = info;
			// The acceptance of the terms is kept on the device, for the next start's login before the profile loads
			PlayerPrefs.SetInt(kAcceptedAgreementKey, info.AcceptedAgreement ? 1 : 0);
			PlayerPrefs.Save();
			_username = serverProfile.Username;
			_vipInfo = serverProfile.Vip;
			_vip = null;
			ResetPlayerSegmentTagsStringCached();
			if (OnInfoUpdated != null)
			{
				OnInfoUpdated();
			}
		}

		public void UpdateInfoCollection(InfoItems infoItems)
		{
			_collectionInfo = NetworkSerializationUtilities.CreateCollection(infoItems);
		}

		public void UpdateInfoTutorial(TutorialInfo tutorial)
		{
			_tutorials = tutorial;
		}

		/// <summary>
		/// Makes sure the tutorials' progress exists: a new account may come without any
		/// </summary>
		public void InitTutorials()
		{
			if (_tutorials == null)
			{
				_tutorials = new TutorialInfo();
			}
			if (_tutorials.CompletedContextualTutorials == null)
			{
				_tutorials.CompletedContextualTutorials = new List<string>();
			}
		}

		public bool HasAcceptedAgreement()
		{
			return _info != null ? _info.AcceptedAgreement : PlayerPrefs.GetInt(kAcceptedAgreementKey, 0) == 1;
		}

		public PlayerMetaData GetMetaData()
		{
			return _info != null ? _info.PlayerMetaData : null;
		}

		public PlayerCustomData GetCustomData()
		{
			return _info != null ? _info.PlayerCustomData : null;
		}

		// Reaching the level of the rate-me prompt makes the player a veteran
		public bool HasAchievedVeteranLevel { get; set; }

		public int GetLevel()
		{
			int iExp;
			return CalculateLevel(out iExp);
		}

		// The experience earned within the current level
		public int GetExpPoints()
		{
			int iExp;
			CalculateLevel(out iExp);
			return iExp;
		}

		/// <summary>
		/// The player's experience is what the cards of the collection earned in fights: from level 1, each level passed takes its required experience
		/// </summary>
		private int CalculateLevel(out int iExp)
		{
			iExp = 0;
			foreach (CollectionCard pCard in _collection.AllCards)
			{
				iExp += pCard.Xp;
			}
			int iLevel = 1;
			while (iExp >= Utilities.GameUtility.GetPlayerRequiredExp(iLevel))
			{
				iExp -= Utilities.GameUtility.GetPlayerRequiredExp(iLevel);
				iLevel++;
			}
			return iLevel;
		}
	
		/// <summary>
		/// Rebuilds the models from what the server sent last: the collection, and the potions unless only the inventory changed
		/// </summary>
		public void RebuildModels(bool bLogin = false, bool bInventoryOnly = false, bool bGuest = false, bool bTester = false)
		{
			_collection.Rebuild(_collectionInfo);
			if (!bInventoryOnly)
			{
				_progression = null;
				CalculatePotionsRegenerated();
			}
		}

		/// <summary>
		/// The potions used come back when the UTC day changes after the server last updated them
		/// </summary>
		public int CalculatePotionsRegenerated()
		{
			int regenerated = 0;
			if (_info.UsedPotions > 0 && NetworkTime.UnixTimeStampToDateTimeMilliseconds(_info.UsedPotionsTimestamp).Date < NetworkTime.UtcTime().Date)
			{
				regenerated = _info.UsedPotions;
			}
			PotionsRemaining = _info.MaxPotions - _info.UsedPotions + regenerated;
			return regenerated;
		}

		public TimeSpan CalculateTimeUntilNextPotionRegeneration()
		{
			if (PotionsRemaining >= _info.MaxPotions)
			{
				return TimeSpan.Zero;
			}
			DateTime now = NetworkTime.UtcTime();
			return now.Date.AddDays(1) - now;
		}

		public void UpdateSetMessages(List<Message> messages)
		{
			_messages = messages;
		}

		public void UpdateSetSegmentTag(List<PlayerSegmentTagData> tags)
		{
			_info.PlayerSegmentTags = tags;
			ResetPlayerSegmentTagsStringCached();
			if (OnInfoUpdated != null)
			{
				OnInfoUpdated();
			}
		}

		/// <summary>
		/// Forgets the player's segment tags kept as one string: it is built again on the next look-up
		/// </summary>
		public void ResetPlayerSegmentTagsStringCached()
		{
			_playerSegmentTagsString = null;
		}

		private string GetPlayerSegmentTagsString()
		{
			if (_playerSegmentTagsString == null)
			{
				string tags = ",";
				if (_info != null && _info.PlayerSegmentTags != null)
				{
					foreach (PlayerSegmentTagData tag in _info.PlayerSegmentTags)
					{
						tags += tag.Segment + ",";
					}
				}
				_playerSegmentTagsString = tags;
			}
			return _playerSegmentTagsString;
		}

		public bool HasTag(string tag)
		{
			return GetPlayerSegmentTagsString().Contains("," + tag + ",");
		}

		public bool HasTag(SegmentData segment)
		{
			return HasTag(segment.Name);
		}

		/// <summary>
		/// Segments between separators form a group, each joined to the next by its operator; the separators' operators join the groups. No segment: everyone has it
		/// </summary>
		public bool HasTag(List<SegmentData> segments)
		{
			bool result = true;
			bool group = true;
			BooleanOperator groupOperator = BooleanOperator.And;
			BooleanOperator segmentOperator = BooleanOperator.And;
			bool first = true;
			foreach (SegmentData segment in segments)
			{
				if (segment.IsSeparator)
				{
					result = Combine(result, group, groupOperator);
					groupOperator = segment.Operator;
					first = true;
				}
				else
				{
					bool has = HasTag(segment);
					group = first ? has : Combine(group, has, segmentOperator);
					segmentOperator = segment.Operator;
					first = false;
				}
			}
			return Combine(result, group, groupOperator);
		}

		private static bool Combine(bool left, bool right, BooleanOperator op)
		{
			switch (op)
			{
				case BooleanOperator.Or:
					return left || right;
				case BooleanOperator.Non:
					return left && !right;
				default:
					return left && right;
			}
		}

		public List<PlayerSegmentTag> GetPlayerSegmentTags()
		{
			List<PlayerSegmentTag> tags = new List<PlayerSegmentTag>();
			if (_info != null && _info.PlayerSegmentTags != null)
			{
				foreach (PlayerSegmentTagData tag in _info.PlayerSegmentTags)
				{
					tags.Add(new PlayerSegmentTag(tag));
				}
			}
			return tags;
		}

		// The offer the server granted on the product of that static id; none if it granted none
		public SpecialOfferData GetSpecialOffer(string staticId)
		{
			return _specialOffers != null ? _specialOffers.Find(o => o.Static_id == staticId) : null;
		}

		public void SetSpecialOffers(List<SpecialOfferData> offers)
		{
			_specialOffers = offers;
		}

		// Offers the server grants on the way (e.g. on joining an event), added to those it sent before
		public void AddSpecialOffers(List<SpecialOfferData> offers)
		{
			if (_specialOffers == null)
			{
				_specialOffers = new List<SpecialOfferData>();
			}
			_specialOffers.AddRange(offers);
		}

		/// <summary>
		/// The decks the player built for events, per event, node and planeswalker: kept on the device, read on the first look
		/// </summary>
		public UserEventDecks EventDecks
		{
			get
			{
				if (_eventDecks == null)
				{
					string json = PlayerPrefs.GetString(kEventDecksKey, string.Empty);
					_eventDecks = new UserEventDecks(string.IsNullOrEmpty(json) ? new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>()
						: Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>(json));
				}
				return _eventDecks;
			}
		}

		public void PersistEventDecks()
		{
			PlayerPrefs.SetString(kEventDecksKey, Newtonsoft.Json.JsonConvert.SerializeObject(EventDecks.ToSerializedFormat()));
			PlayerPrefs.Save();
		}

		// The events the server runs now, and those of them the player joined
		public List<GameEvent> AllEvents { get; } = new List<GameEvent>();

		public List<GameEvent> JoinedEvents { get; } = new List<GameEvent>();

		// The guild the player is a member of: the guild server's answer, none while it has not answered
		public MTGPQ.Guilds.Guild PlayerGuild { get; set; }

		public void SetPlayerGuild(MTGPQ.Guilds.Guild guild)
		{
			PlayerGuild = guild;
		}

		/// <summary>
		/// Makes this profile another player's, read from the server and never sent back to it
		/// </summary>
		public void SetAsLocalData(string accountId)
		{
			_profileId = accountId;
			IgnoreServer = true;
		}

		// The promotion the server runs now (the booster crafting discount), set by CustomEventService
		public CustomEvent CurrentCustomEvent { get; set; }

		// The player's purchases, each product with how many times and when last
		public List<PurchaseHistoryInfo> GetPurchaseHistory()
		{
			return _info != null && _info.PurchaseHistory != null ? _info.PurchaseHistory.Purchases : new List<PurchaseHistoryInfo>();
		}

		// What a support request tells of the player: the game, the language, the money spent, whether the account is new (under a week)
		public ICustomerMetadata Metadata
		{
			get
			{
				float fSpent = MTGPQ.Utilities.GameUtility.GetPlayerSpentValue();
				DateTime stLastMonth = NetworkTime.UtcTime().AddMonths(-1);
				IProductDatabase pProductDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();
				bool bSpentLastMonth = GetPurchaseHistory().Exists(p =>
				{
					Entity pProduct = pProductDatabase.GetProduct(p.Id);
					return pProduct != null && pProduct.GetComponent<ProductIAPCostData>() != null
						&& NetworkTime.UnixTimeStampToDateTimeMilliseconds(p.LastPurchaseTime) >= stLastMonth;
				});
				DateTime stCreated = MixpanelManager.LAUNCH_DATE.AddMilliseconds(_info != null ? _info.CreatedAt : 0);
				return new CustomerMetadata
				{
					GameName = Lorrorio.Unity.BuildTools.BuildInfo.AppProductName,
					Language = Lorrorio.Localization.Localization.GetLocale(),
					TotalMoneySpent = Mathf.RoundToInt(fSpent),
					HasSpentMoney = fSpent > 0,
					HasSpentMoneyLastMonth = bSpentLastMonth,
					NewUser = NetworkTime.UtcTime() - stCreated < TimeSpan.FromDays(7),
				};
			}
		}

		// The referral, the player's customization and color mastery
		// The players who entered the player's referral code and were rewarded for it
		public int RewardedInviteCount
		{
			get
			{
				return _info != null ? _info.RewardedInviteCount : 0;
			}
		}

		// The profile customization items (avatars, titles) of the static data
		public CustomizationItems CustomizationItems { get; } = new CustomizationItems();

		// The color mastery of a color: the player's value for it, its tier (0 Bronze, 1 Silver, 2 Gold, 3 Platinum) by the tiers'
		// lowest values in the game configuration ("color_mastery_tiers"), and how far the value is on the way to the next tier
		public int GetColorMasteryTierIndex(ManaColor eColor)
		{
			int[] vTiers = GetColorMasteryTiers();
			int iValue = GetColorMasteryValue(eColor);
			int iTier = 0;
			while (iTier + 1 < vTiers.Length && iValue >= vTiers[iTier + 1])
			{
				iTier++;
			}
			return iTier;
		}

		public float GetColorMasteryValueTierRatio(ManaColor eColor)
		{
			int[] vTiers = GetColorMasteryTiers();
			int iTier = GetColorMasteryTierIndex(eColor);
			if (iTier + 1 >= vTiers.Length)
			{
				return 1.0f;
			}
			return (float)(GetColorMasteryValue(eColor) - vTiers[iTier]) / (vTiers[iTier + 1] - vTiers[iTier]);
		}

		public string GetColorMasteryValueTierRatioText(ManaColor eColor)
		{
			int[] vTiers = GetColorMasteryTiers();
			int iTier = GetColorMasteryTierIndex(eColor);
			if (iTier + 1 >= vTiers.Length)
			{
				return GetColorMasteryValue(eColor).ToString();
			}
			return GetColorMasteryValue(eColor) + "/" + vTiers[iTier + 1];
		}

		private int GetColorMasteryValue(ManaColor eColor)
		{
			if (_info == null)
			{
				return 0;
			}
			switch (eColor)
			{
				case ManaColor.White: return _info.ColorMasteryWhite;
				case ManaColor.Blue: return _info.ColorMasteryBlue;
				case ManaColor.Black: return _info.ColorMasteryBlack;
				case ManaColor.Red: return _info.ColorMasteryRed;
				case ManaColor.Green: return _info.ColorMasteryGreen;
				default: return 0;
			}
		}

		private static int[] GetColorMasteryTiers()
		{
			string sTiers = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().GetConfigurationValue("color_mastery_tiers");
			return Array.ConvertAll(sTiers.Split(','), int.Parse);
		}
	}
}
