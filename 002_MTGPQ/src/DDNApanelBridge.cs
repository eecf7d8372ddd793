/*
 * Forwards the game's Mixpanel-style analytics events and its own game, mission and purchase
 * events to the DeltaDNA SDK. Init must run first. It fills the static filter, super-property and
 * rename tables, configures the SDK and its Android push callbacks, then starts the SDK for the
 * current profile id. TrackEvent merges an event's raw properties with the super properties cached
 * by AddSuperProperties, then passes the result through ConvertKeys, which drops ignored keys,
 * renames or lowercases the rest and converts typed values. The other methods build DeltaDNA game
 * events, transactions and reward products directly, and a received push can trigger a deeplink
 * engagement request.
 */
using DeltaDNA;
using Lorrorio.Mixpanel;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using Product = DeltaDNA.Product;

public static class DDNApanelBridge
{
	/// <summary>
	/// Called by Init and again by IdentifyUser whenever the user id changes. The dev key and the
	/// collect and engage endpoints are read from build info.
	/// </summary>
	public static void StartSDK(string userId)
	{
		DDNA.Instance.StartSDK(new Configuration() { environmentKeyDev = Lorrorio.Unity.BuildTools.BuildInfo.Key, environmentKey = 0, collectUrl = Lorrorio.Unity.BuildTools.BuildInfo.CollectUrl, engageUrl = Lorrorio.Unity.BuildTools.BuildInfo.EngageUrl, useApplicationVersion = true }, userId);
	}

	/// <summary>
	/// Keys that ConvertKeys drops before anything is sent; Init fills this list.
	/// </summary>
	private static List<string> ignoredParameters = new List<string>();

	/// <summary>
	/// Event names that TrackEvent returns on without recording anything.
	/// </summary>
	private static List<string> ignoredEvents = new List<string>();

	/// <summary>
	/// Whitelist of keys that AddSuperProperties caches; any other key in an event is never stored
	/// in dSuperProperties.
	/// </summary>
	private static List<string> lSuperPropertiesParameters = new List<string>();

	/// <summary>
	/// Last seen value of each whitelisted key, merged into every tracked event that does not carry
	/// that key itself.
	/// </summary>
	private static Dictionary<string, object> dSuperProperties = new Dictionary<string, object>();

	/// <summary>
	/// Maps incoming parameter names to outgoing ones. If the target name contains _int, _float or
	/// _string, ConvertKeys converts the value to that type.
	/// </summary>
	private static Dictionary<string, string> dParameterNameConvertionTable = new Dictionary<string, string>();

	/// <summary>
	/// Values set through AddValuesProfile; for an event named ProfileProperties, TrackEvent sends
	/// these instead of the event's own properties.
	/// </summary>
	public static Dictionary<string, object> dProfileProperties = new Dictionary<string, object>();

	/// <summary>
	/// Call once only: the lists are appended to, and a second run makes Dictionary.Add throw
	/// ArgumentException on the keys already in the rename table.
	/// </summary>
	public static void Init()
	{
		ignoredEvents.Add("NavigateMenu");
		ignoredEvents.Add("ShopIAP");
		ignoredEvents.Add("SocialAcceptInvite");

		ignoredParameters.Add("Time");
		ignoredParameters.Add("Time_Epoch");
		ignoredParameters.Add("mode");
		ignoredParameters.Add("Error_Code");
		ignoredParameters.Add("planeswalkers_owned");

		lSuperPropertiesParameters.Add("Soft_Currency_Balance");
		lSuperPropertiesParameters.Add("Hard_Currency_Balance");
		lSuperPropertiesParameters.Add("Jewel_Currency_Balance");
		lSuperPropertiesParameters.Add("Basic_Currency_Balance");
		lSuperPropertiesParameters.Add("hplaneswalkers_owned1");
		lSuperPropertiesParameters.Add("hplaneswalkers_owned2");
		lSuperPropertiesParameters.Add("Guild_ID");

		dParameterNameConvertionTable.Add("Soft_Currency_Balance", "soft_currency_balance_int");
		dParameterNameConvertionTable.Add("Hard_Currency_Balance", "hard_currency_balance_int");
		dParameterNameConvertionTable.Add("Jewel_Currency_Balance", "jewel_currency_balance_int");
		dParameterNameConvertionTable.Add("Basic_Currency_Balance", "basic_currency_balance_int");
		dParameterNameConvertionTable.Add("IAP_pack_Cost", "iap_pack_cost_float");
		dParameterNameConvertionTable.Add("Total_Spent", "total_spent_int");
		// Targets without a type suffix, like these, only rename the key; the value passes through
		// unchanged.
		dParameterNameConvertionTable.Add("$name", "player_name");
		dParameterNameConvertionTable.Add("1st_launch", "first_launch");
		dParameterNameConvertionTable.Add("1st_time_Spend_Soft", "first_time_spend_soft");
		dParameterNameConvertionTable.Add("1st_time_Spend_Hard", "first_time_spend_hard");
		dParameterNameConvertionTable.Add("1st_time_Spend_Jewel", "first_time_spend_jewel");
		dParameterNameConvertionTable.Add("1st_time_Spend_Basic", "first_time_spend_basic");
		dParameterNameConvertionTable.Add("1st_time_Purchase", "first_time_purchase");
		dParameterNameConvertionTable.Add("Common_#", "common_count");
		dParameterNameConvertionTable.Add("Uncommon_#", "uncommon_count");
		dParameterNameConvertionTable.Add("Rare_#", "rare_count");
		dParameterNameConvertionTable.Add("Mythic_#", "mythic_count");
		dParameterNameConvertionTable.Add("Masterpiece_#", "masterpiece_count");
		dParameterNameConvertionTable.Add("Failure_#", "failure_count");
		dParameterNameConvertionTable.Add("#_Days", "day_number");
		dParameterNameConvertionTable.Add("Android AAID", "android_aaid");
		dParameterNameConvertionTable.Add("type", "titleType");

		//client device event properties
		dParameterNameConvertionTable.Add("deviceName", "deviceName");
		// Identity mappings keep these device keys in their mixed case, which ConvertKeys would
		// otherwise lowercase.
		dParameterNameConvertionTable.Add("deviceType", "deviceType");
		dParameterNameConvertionTable.Add("hardwareVersion", "hardwareVersion");
		dParameterNameConvertionTable.Add("operatingSystem", "operatingSystem");
		dParameterNameConvertionTable.Add("operatingSystemVersion", "operatingSystemVersion");
		dParameterNameConvertionTable.Add("timezoneOffset", "timezoneOffset");
		dParameterNameConvertionTable.Add("userLanguage", "userLanguage");
		dParameterNameConvertionTable.Add("userId", "user_id");
		dParameterNameConvertionTable.Add("screenWidth", "screenWidth");
		dParameterNameConvertionTable.Add("screenHeight", "screenHeight");

		// Events are tagged with the latest data version, the same value that ConvertKeys and the
		// Track methods send as clientVersion.
		DDNA.Instance.ClientVersion = ApplicationContextProxy.VersionModel.LatestDataVersion;
		// Stops the SDK from sending its own client device event when it initialises.
		DDNA.Instance.Settings.OnInitSendClientDeviceEvent = false;

		// Event timestamps come from the device clock in UTC.
		DDNA.Instance.SetTimestampFunc(() =>
		{
			DateTime utcNowTime = DateTime.UtcNow;
			return utcNowTime;
		});

		DDNA.Instance.AndroidNotifications.OnDidRegisterForPushNotifications += (string n) =>
		{
			Debug.Log("Got an Android registration token: " + n);
		};
		DDNA.Instance.AndroidNotifications.OnDidFailToRegisterForPushNotifications += (string n) =>
		{
			Debug.Log("Failed getting an Android registration token: " + n);
		};
		// Only a received push is parsed for a deeplink campaign; the registration and launch
		// callbacks just log.
		DDNA.Instance.AndroidNotifications.OnDidReceivePushNotification += (string n) =>
		{
			Debug.Log("Got an Android push notification: " + n);
			DDNApanelBridge.ProcessNotification(n);
		};

		DDNA.Instance.AndroidNotifications.OnDidLaunchWithPushNotification += (string n) =>
		{
			Debug.Log("Launched with an Android push notification: " + n);
        };

        // DeltaDNA:Send push notification token
        Debug.Log("DELTADNAAAA ____________");
        // Push registration is requested before the SDK is started below.
        DDNA.Instance.AndroidNotifications.RegisterForPushNotifications(false);

		// A null profile id becomes an empty string, so the SDK still starts before a profile
		// exists.
		StartSDK((ApplicationContextProxy.UserProfile.ProfileId == null) ? string.Empty : ApplicationContextProxy.UserProfile.ProfileId);
	}

	public static void TrackGameEnded(int userLevel, int userXP)
	{
		// Like the other Track methods, puts clientVersion first and records one named GameEvent;
		// RecordEvent's result then has Run called on it.
		GameEvent customEvent = (new GameEvent("gameEnded"))
			.AddParam("clientVersion", ApplicationContextProxy.VersionModel.LatestDataVersion)
			.AddParam("userLevel", userLevel)
			.AddParam("userXP", userXP);
		DDNA.Instance.RecordEvent(customEvent).Run();
	}

	public static void TrackMissionStarted(string missionName, bool isTutorial, string missionID, int userLevel, int userXP)
	{
		GameEvent customEvent = (new GameEvent("missionStarted"))
			.AddParam("clientVersion", ApplicationContextProxy.VersionModel.LatestDataVersion)
			.AddParam("missionName", missionName)
			.AddParam("isTutorial", isTutorial)
			.AddParam("missionID", missionID)
			.AddParam("userLevel", userLevel)
			.AddParam("userXP", userXP);
		DDNA.Instance.RecordEvent(customEvent).Run();
	}

	public static void TrackMissionCompleted(string missionName, bool isTutorial, string missionID, int userLevel, int userXP, EncounterResult result)
	{
		// The reward parameter holds a product that wraps only the currencies earned; with nothing
		// earned, its rewardProducts entry is empty.
		Product rewardProducts = ParseEncounterResult(result);
		GameEvent customEvent = (new GameEvent("missionCompleted"))
			.AddParam("clientVersion", ApplicationContextProxy.VersionModel.LatestDataVersion)
			.AddParam("missionName", missionName)
			.AddParam("isTutorial", isTutorial)
			.AddParam("userLevel", userLevel)
			.AddParam("userXP", userXP)
			.AddParam("reward", rewardProducts)
			.AddParam("missionID", missionID);
		DDNA.Instance.RecordEvent(customEvent).Run();
	}

	/// <summary>
	/// A null result counts as zero of every currency, and only positive amounts are added. For
	/// example, elite 0, hard 5 and soft 120 yield CurrencyHard 5 tagged PREMIUM and CurrencySoft
	/// 120 tagged GRIND. These are nested under rewardProducts inside the returned product.
	/// </summary>
	public static Product ParseEncounterResult(EncounterResult result)
	{
		Product product = new Product();
		Product rewardProducts = new Product();
		int elite = (result == null) ? 0 : result.EliteCurrencyEarned;
		int hard = (result == null) ? 0 : result.HardCurrencyEarned;
		int soft = (result == null) ? 0 : result.SoftCurrencyEarned;
		if (elite > 0) rewardProducts.AddVirtualCurrency(RewardType.CurrencyElite.ToString(), "PREMIUM_GRIND", elite);
		if (hard > 0) rewardProducts.AddVirtualCurrency(RewardType.CurrencyHard.ToString(), "PREMIUM", hard);
		if (soft > 0) rewardProducts.AddVirtualCurrency(RewardType.CurrencySoft.ToString(), "GRIND", soft);
		product.AddParam("rewardProducts", rewardProducts);
		return product;
	}

	public static void TrackMissionFailed(string missionName, bool isTutorial, string missionID, string terminationReason, int userLevel, int userXP)
	{
		GameEvent customEvent = (new GameEvent("missionFailed"))
			.AddParam("clientVersion", ApplicationContextProxy.VersionModel.LatestDataVersion)
			.AddParam("missionName", missionName)
			.AddParam("isTutorial", isTutorial)
			.AddParam("missionID", missionID)
			.AddParam("userLevel", userLevel)
			.AddParam("userXP", userXP)
			.AddParam("terminationReason", terminationReason);
		DDNA.Instance.RecordEvent(customEvent).Run();
	}

	/// <summary>
	/// iOS path: hands an already obtained device token to the SDK, whereas Android registers
	/// itself inside Init.
	/// </summary>
	public static void InitPushNotification(string sToken)
	{
		DDNA.Instance.IosNotifications.DidRegisterForPushNotifications(sToken);
	}


	/// <summary>
	/// Only a changed id reaches StartSDK; passing the current UserID again does nothing.
	/// </summary>
	public static void IdentifyUser(string userId)
	{
		if(userId != DDNA.Instance.UserID)
		{
			DDNApanelBridge.StartSDK(userId);
		}
	}

	/// <summary>
	/// Event properties are copied before super properties and later duplicates are skipped, so the
	/// event's own value wins. For example, if the event has Soft_Currency_Balance 50 and the cache
	/// holds 40, then 50 is sent as soft_currency_balance_int. The first character of the event
	/// name is lowercased, so ProfileProperties is recorded as profileProperties.
	/// </summary>
	public static void TrackEvent(MixpanelEvent mpEvent)
	{
		if (ignoredEvents.Contains(mpEvent.Name))
			return;

		Dictionary<string, object> copiedDictionaries = new Dictionary<string, object>();

		foreach (string key in mpEvent.PropertiesDictRaw.Keys)
		{
			if (!copiedDictionaries.ContainsKey(key))
				copiedDictionaries.Add(key, mpEvent.PropertiesDictRaw[key]);
		}

		foreach (string key in dSuperProperties.Keys)
		{
			if (!copiedDictionaries.ContainsKey(key))
				copiedDictionaries.Add(key, dSuperProperties[key]);
		}

		// For ProfileProperties the merged map is not used; the cached profile values are sent
		// instead.
		if (mpEvent.Name.Equals("ProfileProperties"))
		{
			DDNA.Instance.RecordEvent((TextUtil.FirstCharToLower(mpEvent.Name)), ConvertKeys(dProfileProperties));
		}
		else
		{
			DDNA.Instance.RecordEvent((TextUtil.FirstCharToLower(mpEvent.Name)), ConvertKeys(copiedDictionaries));
		}
	}

	/// <summary>
	/// Returns a new map that begins with clientVersion and leaves the input untouched. It skips
	/// ignored keys and any key whose original name is already present, such as clientVersion. A
	/// mapped key takes its new name and, by suffix, an int, float or string conversion, so
	/// Total_Spent "12" becomes total_spent_int 12. An unmapped key is lowercased, so Guild_ID
	/// becomes guild_id.
	/// </summary>
	public static Dictionary<string, object> ConvertKeys(Dictionary<string, object> dictionaries)
	{
		Dictionary<string, object> _temp = new Dictionary<string, object>();
		_temp.Add("clientVersion", ApplicationContextProxy.VersionModel.LatestDataVersion);

		foreach (string key in dictionaries.Keys)
		{
			if (ignoredParameters.Contains(key))
				continue;

			if (!_temp.ContainsKey(key))
			{
				if (dParameterNameConvertionTable.ContainsKey(key))
				{
					// Contains rather than EndsWith is used, so the suffix may appear anywhere in
					// the mapped name. A null or non-numeric value for an int or float target
					// makes Convert.ChangeType throw.
					if (dParameterNameConvertionTable[key].Contains("_int"))
						_temp.Add(dParameterNameConvertionTable[key], Convert.ChangeType(dictionaries[key], typeof(int)));
					else if (dParameterNameConvertionTable[key].Contains("_float"))
						_temp.Add(dParameterNameConvertionTable[key], Convert.ChangeType(dictionaries[key], typeof(float)));
					else if (dParameterNameConvertionTable[key].Contains("_string"))
						_temp.Add(dParameterNameConvertionTable[key], Convert.ChangeType(dictionaries[key], typeof(string)));
					else
						_temp.Add(dParameterNameConvertionTable[key], dictionaries[key]);
				}
				else
				{
					// Two source keys that lowercase to the same name, such as Guild_ID and
					// guild_id, make this Add throw ArgumentException, because the check above
					// tests the original key only.
					_temp.Add(key.ToLower(), dictionaries[key]);
				}
			}
		}
		return _temp;
	}

	/// <summary>
	/// Caches only whitelisted keys and overwrites older values, so later events carry the last
	/// balance or guild id seen.
	/// </summary>
	public static void AddSuperProperties(MixpanelEvent mpEvent)
	{
		foreach (string key in mpEvent.PropertiesDictRaw.Keys)
		{
			if (!lSuperPropertiesParameters.Contains(key))
				continue;

			dSuperProperties[key] = mpEvent.PropertiesDictRaw[key];
		}
	}

	/// <summary>
	/// Inserts the key or overwrites its value; the last value set wins.
	/// </summary>
	public static void AddValuesProfile(string key, object value)
	{
		if (!dProfileProperties.ContainsKey(key))
		{
			dProfileProperties.Add(key, value);
		}
		else
		{
			dProfileProperties[key] = value;
		}
	}

	/// <summary>
	/// Expects a JSON object. Anything that does not deserialize to a dictionary, or lacks promoID
	/// or promoChannel, is logged and otherwise ignored.
	/// </summary>
	public static void ProcessNotification(string notification)
	{
		Debug.Log("Notifcation String Received " + notification);
		//Decode Notification String -> In MiniJSON format
		Dictionary<string, object> notificationObject = DeltaDNA.MiniJSON.Json.Deserialize(notification) as Dictionary<string, object>;
		if (notificationObject != null && notificationObject.ContainsKey("promoID") && notificationObject.ContainsKey("promoChannel"))
		{
			//Check For Campaign 
			DeeplinkCampaignCheck(notificationObject["promoID"].ToString(), notificationObject["promoChannel"].ToString());
		}
	}


	/// <summary>
	/// Sends a deeplink engagement request, and the callback runs when the response arrives.
	/// promoReceived is recorded only when the response has a parameters entry containing
	/// promoType. A DEEPLINK type that also has a deeplinkDestination additionally calls NavigateTo
	/// and adds the destination to the event.
	/// </summary>
	private static void DeeplinkCampaignCheck(string promoID, string promoChannel)
	{
		Debug.Log(string.Format("Checking for PromoID : {0} PromoChannel : {1}", promoID, promoChannel));
		Engagement engageEvent = (new Engagement("deeplink"))
			.AddParam("promoID", promoID)
			.AddParam("promoChannel", promoChannel);

		DDNA.Instance.RequestEngagement(engageEvent, (Dictionary<string, object> response) =>
		{
			//Campaign FOUND
			if (response != null && response.ContainsKey("parameters"))
			{
				object parameter;
				response.TryGetValue("parameters", out parameter);
				Dictionary<string, object> parameters = parameter as Dictionary<string, object>;

				if (parameters.ContainsKey("promoType"))
				{
					string promoType = parameters["promoType"].ToString();
					GameEvent promoReceivedEvent = new GameEvent("promoReceived")
						.AddParam("promoID", promoID)
						.AddParam("promoChannel", promoChannel)
						.AddParam("promoType", promoType);

					string destination = null;
					if (parameters.ContainsKey("deeplinkDestination"))
					{
						destination = parameters["deeplinkDestination"].ToString();
					}

					switch (promoType)
					{
						case "DEEPLINK":
							//Deeplink Validated - Navigate To Destination
							if (destination != null)
							{
								NavigateTo(destination);
								promoReceivedEvent.AddParam("deeplinkDestination", destination);
							}
							break;
						// Promo types other than DEEPLINK are still reported, just without a
						// destination.
						default:
							break;
					}

					//Send Report For received Promos
					DDNA.Instance.RecordEvent(promoReceivedEvent);
				}
			}
		});
	}

	private static void NavigateTo(string destination)
	{
		Debug.Log(string.Format("Navigating To {0} ...", destination));
	}



	/// <summary>
	/// Converts each reward into a DeltaDNA product entry. Elite and Basic become PREMIUM_GRIND
	/// currency, Hard becomes PREMIUM and Soft becomes GRIND. Card, planeswalker, claimable, deck
	/// and VIP rewards become items named after the tracker with at least one unit, so an amount of
	/// 0 is reported as 1. Any other type is added only when it has a product id, with its amount
	/// as given.
	/// </summary>
	public static Product ParseProductReceived(MTGPQ.Model.Product product)
	{
		Product returnResult = new Product();

		// An empty MixpanelTracker falls back to the product name.
		string trackerName = string.IsNullOrEmpty(product.MixpanelTracker) ? product.Name : product.MixpanelTracker;

		foreach (RewardData reward in product.GetRewards())
		{
			switch (reward.RewardType)
			{
				case RewardType.CurrencyElite:
				case RewardType.CurrencyBasic:
					returnResult.AddVirtualCurrency(reward.RewardType.ToString(), "PREMIUM_GRIND", reward.Amount);
					break;
				case RewardType.CurrencyHard:
					returnResult.AddVirtualCurrency(reward.RewardType.ToString(), "PREMIUM", reward.Amount);
					break;
				case RewardType.CurrencySoft:
					returnResult.AddVirtualCurrency(reward.RewardType.ToString(), "GRIND", reward.Amount);
					break;
				case RewardType.UniqueCard:
				case RewardType.Planeswalker:
				case RewardType.ClaimableReward:
				case RewardType.Deck:
				case RewardType.VipPlan:
					int amount = Mathf.Max(1, reward.Amount);
					returnResult.AddItem(trackerName, reward.RewardType.ToString(), amount);
					break;
				default:
					if (!string.IsNullOrEmpty(reward.ProductId))
					{
						returnResult.AddItem(trackerName, reward.RewardType.ToString(), reward.Amount);
					}
					break;
			}
		}

		return returnResult;
	}

	/// <summary>
	/// The product's decimal price goes through the SDK's ConvertCurrency for its currency code,
	/// giving the integer amount that SetRealCurrency takes.
	/// </summary>
	public static Product ParseProductSpent(MTGPQ.Model.Product product)
	{
		string sCurrType = product.CurrencyCode;
		int iConvertedPrice = DeltaDNA.Product<DeltaDNA.Product>.ConvertCurrency(sCurrType, (decimal)product.CurrencyPrice);
		Debug.Log(string.Format("Parse Spent: \"{0}\", Amount: {1}", sCurrType, iConvertedPrice));
		return new Product().SetRealCurrency(sCurrType, iConvertedPrice);
	}

	/// <summary>
	/// Records a PURCHASE transaction with the rewards received and the real price spent, plus the
	/// Apple receipt and transaction id. Unlike the currency overloads, the name is MixpanelTracker
	/// with no fallback to the product name.
	/// </summary>
	public static void TrackPurchaseIAPAppleTransaction(MTGPQ.Model.Product product, string sku, string receipt, string transactionId)
	{
		Product receivedProduct = ParseProductReceived(product);
		DeltaDNA.Transaction transaction = new DeltaDNA.Transaction(product.MixpanelTracker, "PURCHASE", receivedProduct, ParseProductSpent(product))
			.SetProductId(sku)
			.SetServer("APPLE")
			.SetReceipt(receipt)
			.SetTransactionId(transactionId);

		DDNA.Instance.RecordEvent(transaction);
	}

	/// <summary>
	/// Same as the Apple variant, except that the server is GOOGLE and the receipt signature is
	/// attached instead of a transaction id.
	/// </summary>
	public static void TrackPurchaseIAPGoogleTransaction(MTGPQ.Model.Product product, string sku, string transactionReceipt, string signature)
	{
		Product receivedProduct = ParseProductReceived(product);
		DeltaDNA.Transaction transaction = new DeltaDNA.Transaction(product.MixpanelTracker, "PURCHASE", receivedProduct, ParseProductSpent(product))
			.SetProductId(sku)
			.SetServer("GOOGLE")
			.SetReceipt(transactionReceipt)
			.SetReceiptSignature(signature);

		DDNA.Instance.RecordEvent(transaction);
	}

	/// <summary>
	/// The spent side is in-game currency: Hard 100 is sent as CurrencyHard, category PREMIUM,
	/// amount 100.
	/// </summary>
	public static void TrackPurchaseCurrencyTransaction(MTGPQ.Model.Product product, CurrencyType eCurrencyType, int iAmount)
	{
		Product receivedProduct = ParseProductReceived(product);
		string sName = product.MixpanelTracker;

		if (string.IsNullOrEmpty(sName))
			sName = product.Name;

		DeltaDNA.Transaction transaction = new DeltaDNA.Transaction(sName, "PURCHASE", receivedProduct, new Product()
			.AddVirtualCurrency(ConvertCurrencyToRewardType(eCurrencyType).ToString(), GetCurrencyTypeName(eCurrencyType), iAmount));

		DDNA.Instance.RecordEvent(transaction);
	}

	/// <summary>
	/// Overload for purchases made without a product: the received side is a single item named
	/// sReceivedName.
	/// </summary>
	public static void TrackPurchaseCurrencyTransaction(string sName, string sReceivedName, RewardType eReceivedType, int iReceivedAmount, CurrencyType eSpentCurrencyType, int iSpentAmount)
	{
		Product receivedProduct = new Product();
		receivedProduct.AddItem(sReceivedName, eReceivedType.ToString(), iReceivedAmount);

		DeltaDNA.Transaction transaction = new DeltaDNA.Transaction(sName, "PURCHASE", receivedProduct, new Product()
			.AddVirtualCurrency(ConvertCurrencyToRewardType(eSpentCurrencyType).ToString(), GetCurrencyTypeName(eSpentCurrencyType), iSpentAmount));

		DDNA.Instance.RecordEvent(transaction);
	}

	/// <summary>
	/// Maps each of the five named currencies to its reward type; any other value falls back to
	/// Potion.
	/// </summary>
	public static RewardType ConvertCurrencyToRewardType(CurrencyType eCurrencyType)
	{
		switch(eCurrencyType)
		{
			case CurrencyType.Soft:
				return RewardType.CurrencySoft;
			case CurrencyType.Hard:
				return RewardType.CurrencyHard;
			case CurrencyType.Premium:
				return RewardType.CurrencyPremium;
			case CurrencyType.Elite:
				return RewardType.CurrencyElite;
			case CurrencyType.Basic:
				return RewardType.CurrencyBasic;
		}

		return RewardType.Potion;
	}

	/// <summary>
	/// Returns the currency category used throughout this class. Elite and Basic share
	/// PREMIUM_GRIND; any other value, such as Premium, returns its enum name.
	/// </summary>
	public static string GetCurrencyTypeName(CurrencyType eCurrencyType)
	{
		switch(eCurrencyType)
		{
			case CurrencyType.Elite:
			case CurrencyType.Basic:
				return "PREMIUM_GRIND";
			case CurrencyType.Hard:
				return "PREMIUM";
			case CurrencyType.Soft:
				return "GRIND";
		}

		return eCurrencyType.ToString();
	}
}
