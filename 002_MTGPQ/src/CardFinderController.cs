/*
 * Finds every place the player can currently get one card and lists those places as tappable items
 * in a card finder view. Setup resolves the card and the static databases, then starts the
 * FindCard coroutine. FindCard gathers sources in a fixed order: booster categories, ongoing or
 * joinable events, the starter pack and promotions, and story encounters. It then builds the list
 * items in the order given by a configuration entry. The gathering order matters because the
 * reward checks for events and story look up booster products found in the first step. Each item's
 * Go button raises a main menu event that navigates to that source.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MTGPQ;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Data;
using MTGPQ.Service.Generic;
using MTGPQ.Events;
using MTGPQ.Utilities;
using UnityEngine.UI;
using Lorrorio.Localization;

public class CardFinderController : MonoBehaviour
{
    [SerializeField]
    private GenericStateEventDispatcher _genericEventDispatcher;
    [SerializeField]
    private MainMenuEventDispatcher _mainMenuEventDispatcher;
    [SerializeField]
    private CardFinderView _view;
    [SerializeField]
    private GameObject _cardFinderItemPrefab;

    /// <summary>
    /// Static id of the card being searched for. Product grant checks and UniqueCard rewards
    /// compare against this string.
    /// </summary>
    private string _cardId;
    private CollectionCard _card;
    /// <summary>
    /// True when the card's InventoryFullscreenString is non-empty; every item built later shows or
    /// hides its ExclusiveTag from this one flag.
    /// </summary>
    private bool _exclusive;

    // Lists that will get populated that are grants of the given card
    private List<ProductCategory> _foundCategories;
    /// <summary>
    /// Holds every product that can grant the card, including products in categories that are not
    /// accessible. DoRewardsContainCard relies on it for ClaimableReward matches, so it must be
    /// filled before events and story are scanned.
    /// </summary>
    private List<Product> _foundBoosterProducts;
    private List<Product> _foundSpecialOffers;
    private List<GameEvent> _foundEvents;
    private List<Encounter> _foundStoryEncounters;

    // Databases
    private IBoxDatabase _boxDatabase;
    private IBoosterDatabase _boosterDatabase;
    private ICategoryDatabase _categoryDatabase;
    private IGameEventDatabase _gameEventsDatabase;
    private IEncounterDatabase _encounterDatabase;

    /// <summary>
    /// Counts the items created by all Display methods together. FindCard resets it before display
    /// and shows the empty view only when it is still zero.
    /// </summary>
    private int displayedSources;

    public void OnFocusChanged(bool focused)
    {
        // Only forwards the focus state to the view; no search work is redone when focus returns.
        _view.IsViewActive = focused;
    }

    public void Setup(string cardId)
    {
        _cardId = cardId;
        _card = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(_cardId);
        _exclusive = !string.IsNullOrEmpty(_card.Data.InventoryFullscreenString);

        // Get databases
        _categoryDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICategoryDatabase>();
        _boxDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>();
        _boosterDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>();
        _gameEventsDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();
        _encounterDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();

        // All databases are cached before the coroutine starts, because every gatherer and
        // DoRewardsContainCard reads these fields.
        StartCoroutine(FindCard());
    }

    private IEnumerator FindCard()
    {
        // Waiting for GetBoosters to finish before GetEvents is required: event rewards of type
        // ClaimableReward are matched against _foundBoosterProducts, which is complete only after
        // this step.
        yield return StartCoroutine(GetBoosters());
        GetEvents();
        // Special offers come from network requests, so this step also yields across frames; story
        // scanning runs only after it finishes.
        yield return StartCoroutine(GetSpecialOffers());
        GetStoryRewards();

        // Display
        IGameConfigurationDatabase configDb = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
        Entity priorityEntity = configDb.GetConfiguration("card_finder_priority"); // Must be an enum list with 4 declared values

        List<CardFinderSourceType> sourcePriority;

        // If the entity exists but has no EnumListData, or its EnumType is not General,
        // sourcePriority stays empty. Nothing is then displayed, and the empty view is shown even
        // when sources were found.
        if (priorityEntity != null)
        {
            sourcePriority = new List<CardFinderSourceType>();
            EnumListData data = priorityEntity.GetComponent<EnumListData>();

            if (data != null)
            {
                if (data.EnumType == EnumType.General)
                {
                    for (int a = 0; a < data.Values.Count; ++a)
                    {
                        // Each raw value is cast to CardFinderSourceType without checks. The
                        // switch below ignores values that match no case, and a repeated value
                        // displays that source twice.
                        sourcePriority.Add((CardFinderSourceType)data.Values[a]);
                    }
                }
            }
        }
        else
        {
            // Create dummy priority list
            sourcePriority = new List<CardFinderSourceType>()
            {
                CardFinderSourceType.Booster, 
                CardFinderSourceType.Event, 
                CardFinderSourceType.Promo, 
                CardFinderSourceType.Story,
            };
        }

        // Reset here so that the count reflects only the items built in this pass.
        displayedSources = 0;

        // Order of display
        foreach (var source in sourcePriority)
        {
            switch (source)
            {
                case CardFinderSourceType.Booster:
                    DisplayBoosters();
                    break;

                case CardFinderSourceType.Event:
                    DisplayEvents();
                    break;

                case CardFinderSourceType.Promo:
                    DisplayPromos();
                    break;

                case CardFinderSourceType.Story:
                    DisplayStory();
                    break;
            }
        }

        // Set only after every source has had a chance to add items.
        _view.EmptyView.SetActive(displayedSources == 0);
    }

    private IEnumerator GetBoosters()
    {
        // Each category entity is wrapped in a ProductCategory. Products are read only after that
        // category reports ProductsLoaded.
        List<Entity> categories = _categoryDatabase.GetCategories();
        List<ProductCategory> productCategories = new List<ProductCategory>();

        // Get the categories
        _foundCategories = new List<ProductCategory>();
        _foundBoosterProducts = new List<Product>();

        for (int a = 0; a < categories.Count; ++a)
        {
            productCategories.Add(new ProductCategory(categories[a]));
        }

        // Get all the products of the categories
        foreach (ProductCategory productCategory in productCategories)
        {
            // Polls once per frame. The coroutine stays on this category until the flag turns
            // true, and categories are handled one after another.
            while (!productCategory.ProductsLoaded)
            {
                yield return null;
            }

            List<Product> categoryProducts = productCategory.GetProducts();
            bool foundCategory = false;

            for (int productIndex = 0; productIndex < categoryProducts.Count; ++productIndex)
            {
                // A granting product is always recorded, but its category is kept only if the
                // category is accessible. For example, a category with one granting product that
                // is not accessible adds the product to _foundBoosterProducts but is not added to
                // _foundCategories.
                if (categoryProducts[productIndex].CanGrantCard(_cardId))
                {
                    _foundBoosterProducts.Add(categoryProducts[productIndex]);

                    if (productCategory.IsAccessible())
                    {
                        foundCategory = true;
                    }
                }
            }

            if (foundCategory)
            {
                // Each category is added at most once, however many of its products grant the
                // card.
                _foundCategories.Add(productCategory);
            }
        }
    }

    private void GetEvents()
    {
        List<GameEvent> allEvents = ApplicationContextProxy.UserProfile.AllEvents;
        _foundEvents = new List<GameEvent>();

        for (int eventIndex = 0; eventIndex < allEvents.Count; ++eventIndex)
        {
            bool eventIsGranted = false;

            // Events that are neither ongoing nor joinable are skipped without reading their
            // objectives.
            if (allEvents[eventIndex].IsOnGoing() || allEvents[eventIndex].IsJoinable())
            {
                // The progression, competition, guild progression and guild competition objectives
                // are merged into one list so that a single loop can check them all.
                List<EncounterObjective> objectives = new List<EncounterObjective>();
                objectives.AddRange(allEvents[eventIndex].GetProgressionObjectives(true));
                objectives.AddRange(allEvents[eventIndex].GetCompetitionObjectives(true));
                objectives.AddRange(allEvents[eventIndex].GetGuildProgressionObjectives(false));
                objectives.AddRange(allEvents[eventIndex].GetGuildCompetitionObjectives(false));

                // The loop stops at the first granting objective, so each event is added to
                // _foundEvents at most once.
                for (int objectiveIndex = 0; objectiveIndex < objectives.Count && !eventIsGranted; ++objectiveIndex)
                {
                    EncounterObjective objective = objectives[objectiveIndex];
                    // A completed objective that has a repeatable reward uses that reward;
                    // otherwise the first-time RewardRef is looked up. Missing reward data is
                    // skipped below.
                    RewardsData data = objective.Completed && objective.RepeatableRewardRef != null ? _gameEventsDatabase.GetGameEventReward(objective.RepeatableRewardRef) : _gameEventsDatabase.GetGameEventReward(objective.RewardRef);
                        
                    if (data != null)
                    {
                        if (DoRewardsContainCard(data))
                        {
                            eventIsGranted = true;
                        }
                    }
                }
            }

            if (eventIsGranted)
            {
                _foundEvents.Add(allEvents[eventIndex]);
            }
        }
    }

    private IEnumerator GetSpecialOffers()
    {
        _foundSpecialOffers = new List<Product>();

        // The starter pack is checked only while the profile has not purchased it.
        if (!ApplicationContextProxy.UserProfile.PurchasedStarterPack())
        {
            IEnumerator<ServiceRequestStatus<Product>> getStarterPack = NetworkPurchaseService.GetStarterPackProduct();

            // Drives the service enumerator to its end, yielding one frame per step. Current then
            // holds the final status, and its Payload is used as the product.
            while (getStarterPack.MoveNext())
            {
                yield return null;
            }

            Product playFirstProduct = getStarterPack.Current.Payload;

            if (playFirstProduct.CanGrantCard(_cardId))
            {
                _foundSpecialOffers.Add(playFirstProduct);
            }
        }

        IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> getPromotions = NetworkPurchaseService.GetPromotionProducts();

        while (getPromotions.MoveNext())
        {
            yield return null;
        }

        IEnumerable<Product> promotions = getPromotions.Current.Payload;

        foreach (Product offer in promotions)
        {
            // A promotion counts only if the profile is authorized to buy it and it can grant the
            // card.
            if (ApplicationContextProxy.UserProfile.IsAuthorizedToPurchase(offer.Id) && 
               offer.CanGrantCard(_cardId))
            {
                _foundSpecialOffers.Add(offer);
            }
        }
    }

    private void GetStoryRewards()
    {
        _foundStoryEncounters = new List<Encounter>();

        List<Plane> planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();

        for (int planeIndex = 0; planeIndex < planes.Count; ++planeIndex)
        {
            Plane plane = planes[planeIndex];

            // Null entries in the plane list are skipped.
            if (plane != null)
            {
                List<Encounter> encounters = plane.GetEncounters();

                for (int encounterIndex = 0; encounterIndex < encounters.Count; ++encounterIndex)
                {
                    Encounter encounter = encounters[encounterIndex];
                    bool storyIsGranted = false;
                    
                    List<EncounterObjective> objectives = encounter.GetObjectives();

                    // As with events, the scan stops at the first objective whose reward contains
                    // the card, so each encounter is listed once.
                    for (int objectiveIndex = 0; objectiveIndex < objectives.Count && !storyIsGranted; ++objectiveIndex)
                    {
                        EncounterObjective objective = objectives[objectiveIndex];
                        // Completed objectives look up RepeatableRewardRef and the others look up
                        // RewardRef. A null result skips the objective.
                        RewardsData data = objective.Completed ? _encounterDatabase.GetEncounterReward(objective.RepeatableRewardRef) : _encounterDatabase.GetEncounterReward(objective.RewardRef);
                        
                        if (data != null)
                        {
                            if (DoRewardsContainCard(data))
                            {
                                storyIsGranted = true;
                            }
                        }
                    }

                    if (storyIsGranted)
                    {
                        _foundStoryEncounters.Add(encounter);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true at the first reward that yields the card, and false for an empty list.
    /// UniqueCard compares the reward's ProductId with the card id. ClaimableReward matches when
    /// the id names a granting booster product. BoxProduct builds the box and checks its probable
    /// cards. All other reward types are ignored.
    /// </summary>
    private bool DoRewardsContainCard(RewardsData rewards)
    {
        for (int a = 0; a < rewards.Rewards.Count; ++a)
        {
            RewardData reward = rewards.Rewards[a];

            switch (reward.RewardType)
            {
                case RewardType.UniqueCard:
                    if (reward.ProductId == _cardId)
                    {
                        return true;
                    }
                    break;

                case RewardType.ClaimableReward:
                    // This only finds products that GetBoosters has already collected, so it
                    // depends on the call order in FindCard.
                    if (_foundBoosterProducts.Find(p => p.Id == reward.ProductId) != null)
                    {
                        return true;
                    }
                    break;

                case RewardType.BoxProduct:
                    Entity boxEntity = _boxDatabase.GetBox(reward.ProductId);

                    if (boxEntity != null)
                    {
                        // A new BoxProduct is built for each box reward checked; nothing is cached
                        // between calls.
                        BoxProduct boxProduct = new BoxProduct(_boosterDatabase, boxEntity);

                        if (boxProduct.GetProbableCards().Contains(_cardId))
                        {
                            return true;
                        }
                    }
                    break;
            }
        }

        return false;
    }

    private void DisplayBoosters()
    {
        // Creates one item per found category, not per product. The category is skipped unless at
        // least one of its products passes CanShowProductInCardFind.
        for (int categoryIndex = 0; categoryIndex < _foundCategories.Count; ++categoryIndex)
        {
            ProductCategory category = _foundCategories[categoryIndex];
            List<Product> products = category.GetProducts();
            // The artwork and colour come from the category's first product, whichever product
            // passed the visibility check.
            Product product = products[0];
            bool canShowProduct = false;

            for (int productIndex = 0; productIndex < products.Count; ++productIndex)
            {
                if (CanShowProductInCardFind(products[productIndex]))
                {
                    canShowProduct = true;
                    break;
                }
            }

            // If we can't show any product in the category, skip the category
            if (!canShowProduct)
            {
                continue;
            }

            GameObject itemGO = Instantiate(_cardFinderItemPrefab) as GameObject;

            itemGO.transform.SetParent(_view.ContentRoot.transform, false);

            CardFinderItemView itemView = itemGO.GetComponent<CardFinderItemView>();
            
            itemView.Title.text = category.GetLocalizedName();
            itemView.ExclusiveTag.SetActive(_exclusive);
            // Booster items hide the generic icon and use the layered booster art instead.
            itemView.Icon.gameObject.SetActive(false);

            // This colour is applied only to the middle icon, as a tint passed to the art request.
            Color bannerPlaneswalkerBackgroundColor = IconFactory.Instance.GetBoosterColor(product.VaultType);
            string bannerBackgroundName = product.BoosterBackground;

            itemView.BoosterBackground.gameObject.SetActive(true);

            // The background prefers the product's BoosterBackground from the booster ingredients
            // path. It falls back to ProductBanner under the background path.
            if (!string.IsNullOrEmpty(bannerBackgroundName))
            {
                ArtManager.RequestRawImageSprite(bannerBackgroundName, itemView.BoosterBackground, Constants.kBoosterIngredientsSubPath + bannerBackgroundName);
            }
            else
            {
                string bannerName = product.ProductBanner;

                ArtManager.RequestRawImageSprite(bannerName, itemView.BoosterBackground, Constants.kBackgroundSubPath + bannerName);
            }

            // The top and middle icons are each shown only when the product names an image;
            // otherwise that layer is hidden.
            string iconTopName = product.IconTop;

            if (!string.IsNullOrEmpty(iconTopName))
            {
                itemView.BoosterIconTop.gameObject.SetActive(true);

                ArtManager.RequestRawImageSprite(iconTopName, itemView.BoosterIconTop, Constants.kBoosterIngredientsSubPath + iconTopName);
            }
            else
            {
                itemView.BoosterIconTop.gameObject.SetActive(false);
            }

            string iconMiddleName = product.IconMiddle;

            if (!string.IsNullOrEmpty(iconMiddleName))
            {
                itemView.BoosterIconMiddle.gameObject.SetActive(true);

                ArtManager.RequestRawImageSprite(iconMiddleName, itemView.BoosterIconMiddle, Constants.kBoosterIngredientsSubPath + iconMiddleName, bannerPlaneswalkerBackgroundColor);
            }
            else
            {
                itemView.BoosterIconMiddle.gameObject.SetActive(false);
            }

            // category is declared inside the loop body, so each lambda captures its own category
            // and each button opens the right one.
            itemView.GoButton.onClick.AddListener(() => GoToBooster(category.Id));

            displayedSources++;
        }
    }

    private void DisplayPromos()
    {
        for (int offerIndex = 0; offerIndex < _foundSpecialOffers.Count; ++offerIndex)
        {
            Product offer = _foundSpecialOffers[offerIndex];

            // Make sure we can actually show the product
            if (!CanShowProductInCardFind(offer))
            {
                continue;
            }

            GameObject itemGO = Instantiate(_cardFinderItemPrefab) as GameObject;
            
            itemGO.transform.SetParent(_view.ContentRoot.transform, false);

            CardFinderItemView itemView = itemGO.GetComponent<CardFinderItemView>();

            itemView.Title.text = offer.LocalizedName;
            itemView.ExclusiveTag.SetActive(_exclusive);
            // Promo, event and story items show a single icon and hide the booster background
            // layer that booster items use.
            itemView.Icon.gameObject.SetActive(true);
            itemView.Icon.sprite = IconFactory.Instance.CardFinderPromo;
            itemView.BoosterBackground.gameObject.SetActive(false);

            itemView.GoButton.onClick.AddListener(() => GoToSpecialOffer(offer.Id));

            displayedSources++;
        }
    }

    /// <summary>
    /// Events are listed without any visibility check; gathering already limited them to ongoing or
    /// joinable events.
    /// </summary>
    private void DisplayEvents()
    {
        for (int eventIndex = 0; eventIndex < _foundEvents.Count; ++eventIndex)
        {
            GameEvent gameEvent = _foundEvents[eventIndex];

            GameObject itemGO = Instantiate(_cardFinderItemPrefab) as GameObject;

            itemGO.transform.SetParent(_view.ContentRoot.transform, false);

            CardFinderItemView itemView = itemGO.GetComponent<CardFinderItemView>();

            // The event name is treated as a localization key.
            itemView.Title.text = Localization.GetString(gameEvent.Name);
            itemView.ExclusiveTag.SetActive(_exclusive);
            itemView.Icon.gameObject.SetActive(true);
            itemView.Icon.sprite = IconFactory.Instance.CardFinderEvent;
            itemView.BoosterBackground.gameObject.SetActive(false);

            itemView.GoButton.onClick.AddListener(() => GoToEvent(gameEvent.Id));

            displayedSources++;
        }
    }

    private void DisplayStory()
    {
        for (int encounterIndex = 0; encounterIndex < _foundStoryEncounters.Count; ++encounterIndex)
        {
            Encounter encounter = _foundStoryEncounters[encounterIndex];

            GameObject itemGO = Instantiate(_cardFinderItemPrefab) as GameObject;

            itemGO.transform.SetParent(_view.ContentRoot.transform, false);

            CardFinderItemView itemView = itemGO.GetComponent<CardFinderItemView>();

            // Story items are titled by the localized name of the encounter's data, not of its
            // plane.
            itemView.Title.text = Localization.GetString(encounter.Data.Name);
            itemView.ExclusiveTag.SetActive(_exclusive);
            itemView.Icon.gameObject.SetActive(true);
            itemView.Icon.sprite = IconFactory.Instance.CardFinderStory;
            itemView.BoosterBackground.gameObject.SetActive(false);

            // The whole encounter is captured, because GoToStory needs its plane to set the
            // current series and plane.
            itemView.GoButton.onClick.AddListener(() => GoToStory(encounter));

            displayedSources++;
        }
    }

    public void OnClose()
    {
        // Closing only raises the generic Close event; nothing created by this controller is torn
        // down here.
        _genericEventDispatcher.TriggerEvent(GenericStateEvents.Close);
    }

    /// <summary>
    /// Builds a window from the current network UTC time to that time plus the configured number of
    /// days. For example, a setting of 7 gives a window of now to now plus 7 days, and a product
    /// whose date ranges touch that window counts as upcoming.
    /// </summary>
    private bool CanShowProductInCardFind(Product offer)
    {
        IGameConfigurationDatabase configDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
        int maxDaysForNextProducts = configDatabase.GetConfigurationValue<int>("planeswalker_vault_available_next_days");
        DateRange availableNextDateRange = new DateRange();
        availableNextDateRange.StartDate = NetworkTime.DateTimeToTimeStamp(NetworkTime.UtcTime());
        availableNextDateRange.EndDate = NetworkTime.DateTimeToTimeStamp(NetworkTime.UtcTime().AddDays(maxDaysForNextProducts));

        bool validDate = false;
        bool validDateNextProducts = false;

        bool activeProduct = false;

        if (!ApplicationContextProxy.Nicol.Bolas)
        {
            // A product with no date ranges keeps both date flags false, so its result depends
            // only on activeProduct.
            if (offer.Dates != null && offer.Dates.Count > 0)
            {
                validDate = NetworkTime.IsInDateRangeList(offer.Dates);
                validDateNextProducts = NetworkTime.IntersectsDateRanges(availableNextDateRange, offer.Dates);
            }
            // When ApplicationContextProxy.Nicol.Bolas is false, visibility comes from
            // GameUtility.IsProductVisible; when it is true, both date checks pass and
            // IsProductInactiveBySerie decides activeProduct.
            activeProduct = GameUtility.IsProductVisible(offer);
        }
        else
        {
            // Force serie selected, dates are disabled, active products are disabled and inactive products are able to be seen
            validDate = true;
            validDateNextProducts = true;
            activeProduct = GameUtility.IsProductInactiveBySerie(offer);
        }

        // && binds tighter than ||, so this evaluates as (offer.Enabled && validDate) ||
        // validDateNextProducts || activeProduct. For example, a disabled product whose dates
        // intersect the upcoming window returns true.
        return offer.Enabled && validDate || validDateNextProducts || activeProduct;
    }

    private void GoToBooster(string categoryID)
    {
        // The category id travels in the dispatcher's Parameter, which must be set before the
        // event is triggered.
        _mainMenuEventDispatcher.Parameter = categoryID;
        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.UpgradeVault);
    }

    private void GoToEvent(string eventID)
    {
        // The selected event is handed over through the MainMenuContext found in the scene, not
        // through Parameter, and it is set before the Events screen opens.
        MainMenuContext context = GameObject.FindObjectOfType<MainMenuContext>();
        context.SelectedEventId = eventID;

        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Events);
    }

    private void GoToSpecialOffer(string offerID)
    {
        _mainMenuEventDispatcher.Parameter = offerID;
        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.UpgradeVaultPromo);
    }

    private void GoToStory(Encounter encounter)
    {
        IAccountService accountService = ApplicationContextProxy.ServiceLocator.Get<IAccountService>();
        // The plane's series is always made current. The plane itself is made current only if it
        // is unlocked; otherwise string.Empty is passed.
        accountService.SetCurrentSeries((int)encounter.Plane.PlaneSeries);
        accountService.SetCurrentPlane(encounter.Plane.Unlocked ? encounter.Plane.Id : string.Empty);

        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StoryMode);
    }

    private void GoToSocial()
    {
        // Raises Social with no parameter or context change.
        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Social);
    }
}
