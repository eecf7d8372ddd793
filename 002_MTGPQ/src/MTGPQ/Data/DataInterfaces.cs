/*
 * Declares the data-access contracts for the game's static content. IComponent gives records a
 * string Id, IDatabase defines a load lifecycle, and IStaticDB resolves components and their
 * parent entities by id. Each domain store, such as cards, boosters, events, products or levels,
 * extends IDatabase, so callers can drive initialization the same way for every store and then
 * query it. Queries return either generic Entity objects or specific data classes.
 */
using MTGPQ.Service;
using System;
using System.Collections.Generic;

namespace MTGPQ.Data
{
	/// <summary>
	/// The constraint type for the generic lookups in IStaticDB and IPromotionDatabase; its Id is
	/// the key those lookups take.
	/// </summary>
	public interface IComponent
	{
		string Id { get; set; }
	}

	/// <summary>
	/// Implemented by records that carry LocalizationVarLinkData entries.
	/// </summary>
	public interface ILocalizationVariableLink
	{
		List<LocalizationVarLinkData> LocalizationVarLink { get; set; }
	}

	public interface IDatabase
	{
		/// <summary>
		/// Returns an enumerator of IServiceRequestStatus values, so a caller advances the load
		/// step by step and can read a status after each step instead of getting one blocking
		/// result.
		/// </summary>
		IEnumerator<IServiceRequestStatus> Initialize();
		bool Initialized { get; }
		void Reset();
	}

	public interface IStaticDB
	{
		/// <summary>
		/// The class constraint lets callers request a concrete component type and get a typed
		/// reference back.
		/// </summary>
		IEnumerable<T> GetComponentTable<T>() where T : class, IComponent;
		T GetComponent<T>(string componentId) where T : class, IComponent;
		/// <summary>
		/// Untyped counterpart of GetComponent for callers that only hold an id.
		/// </summary>
		IComponent FindComponent(string componentId);
		/// <summary>
		/// Components and entities are linked both ways: a component id resolves to its parent
		/// entity or that entity's id, and an entity id resolves to its list of component ids.
		/// </summary>
		Entity GetParentEntity(string componentId);
		string GetParentEntityId(string componentId);
		IList<string> GetComponents(string entityId);
		T GetEntityComponent<T>(string entityId) where T : class, IComponent;
	}

	public interface IActivityLogDatabase : IDatabase
	{
		Entity GetStaticActivityLog();
		Entity GetActivityLogEntry(string id);
		List<Entity> GetActivityLogEntries();
	}

	public interface IAnalyticsKeyValueDatabase : IDatabase
	{
		List<Entity> GetAnalyticsKeyValues();
	}

	public interface IBoosterDatabase : IDatabase
	{
		Entity GetBooster(string id);
		IEnumerable<Entity> GetBoostersByTag(string tag);
	}

	public interface IBotParameterDatabase : IDatabase
	{
		List<Entity> GetGameBotParameters();
		BotParameterData GetGameBotParameterByPlayerLevel(int playerLevel);
	}

	public interface IBoxDatabase : IDatabase
	{
		Entity GetBox(string id);
	}

	public interface ICardConversionDatabase : IDatabase
	{
		List<Entity> GetCardConversions();
		Entity GetCardConversionByRarity(Rarity rarity);
	}

	public interface ICardDatabase : IDatabase
	{
		/// <summary>
		/// A separate flag from Initialized, which IDatabase also requires.
		/// </summary>
		bool Loaded { get; }
		Entity GetCard(string id);
		IEnumerable<Entity> GetCards();
	}

	public interface ICardFamilyDatabase : IDatabase
	{
		List<Entity> GetCardFamilies();
	}

	public interface ICardSetDatabase : IDatabase
	{
		List<CardSetData> GetAllCardSets();
		CardSetData GetCardSetBySeries(SeriesType series);
		List<CardSetData> GetCardSetsByFormat(FormatType format);
	}

	public interface ICategoryDatabase : IDatabase
	{
		Entity GetCategory(string id);
		List<Entity> GetCategories();
	}

	public interface IDailyRewardsDatabase : IDatabase
	{
		/// <summary>
		/// Overloaded: one lookup selects entries by calendar year and month, the other selects a
		/// single entry by id.
		/// </summary>
		List<Entity> GetDailyRewards(int year, int month);
		Entity GetDailyRewards(string id);
	}

	public interface IDeckDatabase : IDatabase
	{
		Entity GetDeck(string id);
		List<Entity> GetDecks();
	}

	public interface IEncounterDatabase : IDatabase
	{
		ObjectiveData GetEncounterObjective(string objectiveRef);
		RewardsData GetEncounterObjectiveReward(string objectiveRef);
		RewardsData GetEncounterReward(string rewardRef);
		List<EncounterData> GetEncounters(List<string> ids);
		EncounterSpecialRuleData GetEncounterSpecialRule(string specialRuleRef);
		EncounterTutorialEventData GetEncounterTutorialEvent(string tutorialEventRef);
		List<Entity> GetEncounterEntities(List<string> ids);
	}

	public interface IEnvironmentDatabase : IDatabase
	{
		Entity GetEnvironment(string id);
		List<Entity> GetEnvironments();
	}

	public interface IFutureReleaseDatabase : IDatabase
	{
		List<Entity> GetFutureReleases();
	}

	public interface IGameConfigurationDatabase : IDatabase
	{
		string GetConfigurationValue(string key);
		/// <summary>
		/// Generic overload of the string lookup for callers that want the value as type T.
		/// </summary>
		T GetConfigurationValue<T>(string key);
		Entity GetConfiguration(string key);
		string[] GetConfigurationKeys();
	}

	public interface IGameEventDatabase : IDatabase
	{
		Entity GetGameEvent(string id);
		List<Entity> GetGameEvents();
		Entity GetGameEventByTag(string tag);
		List<Entity> GetGameEventNodes(List<string> ids);
		List<Entity> GetGameEventChapters(List<string> ids);
		ObjectiveData GetGameEventObjective(string id);
		RewardsData GetGameEventReward(string id);
		/// <summary>
		/// Takes a team entity id rather than a component id.
		/// </summary>
		TeamDisplayData GetGameEventTeam(string sTeamEntityId);
	}

	public interface IGuildIconDatabase : IDatabase
	{
		Entity GetIcon(string id);
		List<Entity> GetIcons();
	}

	public interface IIAPDatabase : IDatabase
	{
		string GetFormattedPrice(string sku);
		string GetCurrencyCode(string sku);
		double GetCurrencyPrice(string sku);
		/// <summary>
		/// Exposed as a method, unlike the Loaded property on ICardDatabase; price and currency
		/// queries are keyed by SKU.
		/// </summary>
		bool IsLoaded();
	}

	public interface ILevelProgressionDatabase : IDatabase
	{
		List<Entity> GetGameLevelProgression();
		LevelProgressionData GetGameLevelProgressionByName(string levelProgressionName);
		/// <summary>
		/// All three level queries take a progression name. Two map a level to experience figures,
		/// and GetLevelByTotalExperience maps in the reverse direction.
		/// </summary>
		int GetTotalExperienceForLevel(string levelProgressionName, int level);
		int GetLevelByTotalExperience(string levelProgressionName, int experience);
		int GetAdditionalExperienceForLevel(string levelProgressionName, int level);
	}

	public interface IOnDemandComponentDatabase : IDatabase
	{
		bool IsOnDemandReady();
		/// <summary>
		/// Lookups take a runtime Type and an id instead of a generic parameter, so the component
		/// type can be chosen at runtime.
		/// </summary>
		bool HasOnDemandComponent(Type pType, string sId);
		IComponent GetOnDemandComponent(Type pType, string sId);
	}

	public interface IPlaneDatabase : IDatabase
	{
		IEnumerable<Entity> GetPlanes();
		Entity GetPlane(string id);
	}

	public interface IPlaneswalkerDatabase : IDatabase
	{
		IEnumerable<Entity> GetAllPlaneswalkers();
		IEnumerable<Entity> GetPlayablePlaneswalkers();
		Entity GetPlaneswalker(string id);

		IEnumerable<Entity> GetPlaneswalkers();
	}

	public interface IProductDatabase : IDatabase
	{
		Entity GetProduct(string id);
		Entity GetProductBySku(string sku);
		List<Entity> GetProducts();
		List<string> GetProductIds();
		IEnumerable<Entity> GetProductsByTag(string tag);
		IEnumerable<ProductIAPCostData> GetAllProductIAPCostData();
	}

	public interface IProfileCustomizationDatabase : IDatabase
	{
		List<Entity> GetProfileCustomizations();
	}

	public interface IProfileProgressDatabase : IDatabase
	{
		List<Entity> GetProfileProgress();
	}

	public interface IPromotionDatabase : IDatabase
	{
		Entity GetPromotionWithId(string id);
		List<Entity> GetPromotionsByType(PromotionType type);
		/// <summary>
		/// T is constrained to IComponent only, without the class constraint used in IStaticDB.
		/// </summary>
		List<Entity> GetPromotionsForData<T>() where T : IComponent;
	}

	public interface IRewardsDatabase : IDatabase
	{
		Entity GetReward(string id);
		List<Entity> GetRewards();
	}

	public interface ISalvageDatabase : IDatabase
	{
		FrontendSalvageData GetFrontendSalvageData();
	}

	public interface ISeriesDatabase : IDatabase
	{
		List<Entity> GetSeries();
		Entity GetSerie(string id);
	}

	public interface ISplashScreenDatabase : IDatabase
	{
		List<SplashScreenData> GetSplashScreens();
		/// <summary>
		/// Returns one entry chosen at random instead of a lookup by key.
		/// </summary>
		SplashScreenData GetRandomSplashData();
	}

	public interface ITiersDatabase : IDatabase
	{
		Entity GetTiers(string id);
		/// <summary>
		/// Takes no id, unlike GetTiers.
		/// </summary>
		Entity GetCurrentTiers();
	}

	public interface IVipDatabase : IDatabase
	{
		List<Entity> GetVipPlans();
		List<Entity> GetVipTiers();
	}
}
