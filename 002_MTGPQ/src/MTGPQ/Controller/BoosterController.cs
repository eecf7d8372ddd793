/*
 * Runs the booster shop screen. It loads product categories into the list view, reacts to purchase
 * and claim events from the vault dispatcher, and waits for the server transaction or claim
 * request. The resulting cards are grouped into per-booster lists, and the main menu is told to
 * start the booster opening screen. The fields _purchasedCards and _deckSnapshot are filled before
 * OpenBoxProduct reads them. IsOpeningBox and _isPurchasingProduct block overlapping flows until
 * OnFinishedBoxFlow destroys the created card objects, restores the main menu and reloads the shop
 * content.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using MiniJSON;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using MTGPQ.Utilities;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Controller
{
    /// <summary>
    /// A MonoBehaviour whose serialized dispatchers, list view and tutorial must be assigned in the
    /// inspector. Start and OnDestroy use them without null checks; only LoadContent tolerates a
    /// missing _listView.
    /// </summary>
    public class BoosterController : MonoBehaviour
    {
        /// <summary>
        /// Supplies the shop events this controller listens to. OnDisablePurchaseButtonEvent is
        /// invoked with false whenever a purchase attempt stops before a transaction is created.
        /// </summary>
        [SerializeField] private UpgradeVaultEventDispatcher _eventDispatcher = null;
        [SerializeField] private DeckEditEventDispatcher _deckEditEventDispatcher = null;
        /// <summary>
        /// Receives the BoosterOpening, NoNewCards, HardCurrencyStore, OutOfCurrency and
        /// CollectionPreview events, each with its Parameter set first where one is needed.
        /// </summary>
        [SerializeField] private MainMenuEventDispatcher _mainMenuEventDispatcher = null;
        /// <summary>
        /// Its OnClose is routed to OnFinishedBoxFlow as well, so closing the opening screen ends
        /// the flow.
        /// </summary>
        [SerializeField] private BoosterOpeningEventDispatcher _boosterOpeningDispatcher = null;

        [SerializeField] private UGUIBoosterCategoryListView _listView = null;

        [SerializeField] private BoosterTutorial _boosterTutorial = null;

        /// <summary>
        /// Flat list of the products of every category, rebuilt on each LoadContent;
        /// OnPurchaseBoxProduct looks products up here by id.
        /// </summary>
        private List<Product> _boxProducts;
        private int _openedCount;

        /// <summary>
        /// Set by OpenBoxProduct and cleared only in OnFinishedBoxFlow; while true, purchase and
        /// claim events are ignored.
        /// </summary>
        public bool IsOpeningBox { get; private set; }

        public bool IsPurchasingProduct
        {
            get { return _isPurchasingProduct; }
        }

        /// <summary>
        /// Cloned deck infos captured before the server grants cards, then handed to the opening
        /// screen as DeckSnaphot.
        /// </summary>
        private List<DeckInfo> _deckSnapshot = new List<DeckInfo>();

        /// <summary>
        /// One inner list per booster, produced by PayloadToList. OnFinishedBoxFlow reads it to
        /// decide on the rate prompt and to destroy the card objects it holds.
        /// </summary>
        private List<List<BoosterCard>> _purchasedCards;

        private bool _isPurchasingProduct;
        /// <summary>
        /// Set only on the paid-purchase path when the first booster is claimed. It is consumed at
        /// the end of DoPurchaseBoxProduct or DoClaimBoxProduct, which then set ModifiedTutorial on
        /// the profile.
        /// </summary>
        private bool _shouldUpdateModifiedTutorialFlag;

        /// <summary>
        /// Starts true, so callers see the shop as loading until the first LoadContent finishes.
        /// </summary>
        public bool IsLoadingContent { get; private set; }

        public BoosterController()
        {
            IsOpeningBox = false;
            IsLoadingContent = true;
        }

        /// <summary>
        /// Subscribes to every event before loading, then waits for LoadContent to finish. Only
        /// after that does it start the booster tutorial, and only while the menu FTUE is
        /// incomplete.
        /// </summary>
        private IEnumerator Start()
        {
            _eventDispatcher.OnPurchaseBoxProductEvent.AddListener(OnPurchaseBoxProduct);
            _eventDispatcher.OnClaimBoxProductEvent.AddListener(OnClaimBoxProduct);
            _eventDispatcher.OnFinishedBoxFlowEvent.AddListener(OnFinishedBoxFlow);
            _eventDispatcher.OnShowCategoryInformationEvent.AddListener(OnShowCategory);
            _eventDispatcher.OnOpenCategoryEvent.AddListener(OnOpenCategory);
            _eventDispatcher.OnFinishedPromotionPurchaseFlowEvent.AddListener(OnFinishedPromotionPurchaseFlow);
            _eventDispatcher.OnBoosterRefreshEvent.AddListener(OnBoosterRefreshEvent);

            _boosterOpeningDispatcher.OnClose.AddListener(OnFinishedBoxFlow);

            _boosterTutorial.EventDispatcher = _eventDispatcher;
            _boosterTutorial.DeckEditEventDispatcher = _deckEditEventDispatcher;
            _boosterTutorial.MainMenuEventDispatcher = _mainMenuEventDispatcher;

            IsOpeningBox = false;
            _isPurchasingProduct = false;

            // LoadContent runs on the CoroutineHelper instance; yielding on that coroutine
            // suspends Start until it completes.
            yield return CoroutineHelper.Instance.StartCoroutine(LoadContent());

            if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
            {
                yield return new WaitForEndOfFrame(); //We have to wait for the dirty layout of the scroll box to be rebuilt to find the view we want to scroll to the top
                _listView.DisableCategoryScrolling(true);
                _boosterTutorial.BoosterTutorialStart();
            }
        }

        /// <summary>
        /// Creates a ProductCategory for each database category, then waits on each in turn until
        /// its products are loaded. The total wait therefore lasts until the slowest category is
        /// ready. Example: three categories ready after 1, 4 and 2 frames finish after about 4
        /// frames. Each category's products are appended to _boxProducts in category order.
        /// </summary>
        private IEnumerator LoadContent()
        {
            IsLoadingContent = true;

            var categoryDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICategoryDatabase>();
            var categories = categoryDatabase.GetCategories();
            var productCategories = new List<ProductCategory>();

            _boxProducts = new List<Product>();

            foreach (var category in categories)
                productCategories.Add(new ProductCategory(category));

            foreach (var productCategory in productCategories)
            {
                // Polls once per frame; a category that never reports ProductsLoaded keeps
                // IsLoadingContent true indefinitely.
                while (!productCategory.ProductsLoaded)
                    yield return null;
                _boxProducts.AddRange(productCategory.GetProducts());
            }

            // Without a list view, the products are still collected and the loading flag is still
            // cleared.
            if (_listView == null)
            {
                IsLoadingContent = false;
                yield break;
            }

            _listView.LoadCategories(productCategories);
            IsLoadingContent = false;

            yield break;
        }

        /// <summary>
        /// An id with no matching category view does nothing.
        /// </summary>
        public void OpenCategory(string id)
        {
            var view = _listView.GetCategoryViewById(id);
            if (view != null)
            {
                StartCoroutine(DoOpenCategory(view));
            }
        }
        
        /// <summary>
        /// Waits one frame between expanding and scrolling, so the scroll targets the view after
        /// the expansion has been applied.
        /// </summary>
        private IEnumerator DoOpenCategory(UGUIBoosterCategoryView view)
        {
            view.OnExpandToggle(true);
            yield return null;
            _listView.ScrollToCategoryView(view);
        }

        /// <summary>
        /// Removes exactly the listeners added in Start. It then runs the finish path with
        /// destroying set, so leftover card objects are destroyed and the menu is re-enabled
        /// without reloading content.
        /// </summary>
        private void OnDestroy()
        {
            _eventDispatcher.OnPurchaseBoxProductEvent.RemoveListener(OnPurchaseBoxProduct);
            _eventDispatcher.OnClaimBoxProductEvent.RemoveListener(OnClaimBoxProduct);
            _eventDispatcher.OnFinishedBoxFlowEvent.RemoveListener(OnFinishedBoxFlow);
            _eventDispatcher.OnShowCategoryInformationEvent.RemoveListener(OnShowCategory);
            _eventDispatcher.OnOpenCategoryEvent.RemoveListener(OnOpenCategory);
            _eventDispatcher.OnFinishedPromotionPurchaseFlowEvent.RemoveListener(OnFinishedPromotionPurchaseFlow);
            _eventDispatcher.OnBoosterRefreshEvent.RemoveListener(OnBoosterRefreshEvent);

            _boosterOpeningDispatcher.OnClose.RemoveListener(OnFinishedBoxFlow);

            OnFinishedBoxFlow(true);
        }

        /// <summary>
        /// Clears the given list and fills it with info clones of every deck that is a theme deck
        /// or owned, across the planeswalkers the collection returns for those flags. Decks that
        /// are neither are skipped.
        /// </summary>
        public static void GrabDeckSnapShot(ref List<DeckInfo> snapshot)
        {
            snapshot.Clear();
            var listPlaneswalkers = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkers(false, false, false, true);
            for (var i = 0; i < listPlaneswalkers.Count; ++i)
            {
                var pw = listPlaneswalkers[i];
                var listDecks = pw.GetAllDecks(false);
                for (var j = 0; j < listDecks.Count; ++j)
                {
                    var deck = listDecks[j];
                    if (!deck.IsThemeDeck && !deck.Owned)
                    {
                        continue;
                    }
                    snapshot.Add(deck.GetInfoClone());
                }
            }
        }

        /// <summary>
        /// Started on CoroutineHelper rather than this component, so the reload is not tied to this
        /// object's coroutines.
        /// </summary>
        private void ReloadContent()
        {
            CoroutineHelper.Instance.StartCoroutine(LoadContent());
        }

        /// <summary>
        /// Must be called after _purchasedCards and _deckSnapshot are filled, because it passes
        /// their current contents to the opening coroutine.
        /// </summary>
        private void OpenBoxProduct(string productId)
        {
            IsOpeningBox = true;
            StartCoroutine(DoOpenBoxProduct(productId, _purchasedCards, _mainMenuEventDispatcher, _deckSnapshot));
        }

        /// <summary>
        /// Optional override that copies one rarity and format type onto every booster definition
        /// built by DoOpenBoxProduct.
        /// </summary>
        public class SalvageBooster
        {
            public FormatType m_eFormatType;
            public Rarity m_eRarity;
        }

        /// <summary>
        /// Steps the product request manually once per frame, then reads Current, which is the last
        /// value the request yielded. It builds one BoosterOpeningDefinition per inner card list
        /// and records the opening with analytics. It then restarts the booster pack timer
        /// recalculation, orders the boosters and fires BoosterOpening on the given dispatcher.
        /// </summary>
        public static IEnumerator DoOpenBoxProduct( string productId
                                                  , List<List<BoosterCard>> cards
                                                  , MainMenuEventDispatcher dispatcher
                                                  , List<DeckInfo> deckSnapshots
                                                  , SalvageBooster pSalvageParam = null )
        {
            var request = NetworkPurchaseService.GetProductById(productId);
            while (request.MoveNext())
            {
                yield return null;
            }

            var product = request.Current.Payload;
            var pProductDisplay = product;

            // allCards and boosterCards flatten every booster into single lists for the tracking
            // call.
            var boosters = new List<BoosterOpeningDefinition>(cards.Count);
            var allCards = new List<Card>();
            var boosterCards = new List<BoosterCard>();
            for (int i = 0; i < cards.Count; i++)
            {
                for (int j = 0; j < cards[i].Count; j++)
                {
                    allCards.Add(cards[i][j].Card);
                    boosterCards.Add(cards[i][j]);
                }
                var boosterDef = new BoosterOpeningDefinition(pProductDisplay, cards[i]);
                boosterDef.BoosterColor = IconFactory.Instance.GetBoosterColor(pProductDisplay.VaultType);

                // Salvaging the card before opening the booster
                if( pSalvageParam != null )
                {
                    boosterDef.m_eRarity = pSalvageParam.m_eRarity;
                    boosterDef.m_eFormatType = pSalvageParam.m_eFormatType;
                }

                boosters.Add(boosterDef);
            }

            MixpanelManager.Instance.TrackOpenBooster(product, allCards, boosterCards);
            LocalNotificationManager.Instance.StartCoroutine(LocalNotificationManager.Instance.RecalculateBoosterPackTimer());

            // Orders boosters by card count, largest first, because the comparison is r minus l.
            // Example: counts 5, 10 and 1 become 10, 5, 1.
            boosters.Sort((l, r) => r.Cards.Count - l.Cards.Count);

            // Parameter is assigned before TriggerEvent so that listeners of BoosterOpening can
            // read it.
            dispatcher.Parameter = new BoosterOpeningParameters
            {
                Boosters = boosters,
                DeckSnaphot = deckSnapshots
            };
            dispatcher.TriggerEvent(MainMenuEvents.BoosterOpening);
        }

        /// <summary>
        /// Returns false only when the product has a non-duplicate guaranteed booster and the
        /// collection already contains all of its cards. In that case it shows the NoNewCards event
        /// with the product as parameter and releases the purchase button event.
        /// </summary>
        private bool HasNewCards(Product product)
        {
            bool hasNewCards = true;
            if (product.HasNonDupeGuaranteedBooster() && GameUtility.ContainsAllCards(product))
            {
                hasNewCards = false;
            }

            if (!hasNewCards)
            {
                _mainMenuEventDispatcher.Parameter = product;
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.NoNewCards);

                _eventDispatcher.OnDisablePurchaseButtonEvent.Invoke(false);
            }

            return hasNewCards;
        }

        /// <summary>
        /// Ignored while a box is opening or a purchase is pending. The first-booster tutorial step
        /// runs before the affordability check, so it happens even if the purchase then stops for
        /// lack of currency.
        /// </summary>
        private void OnPurchaseBoxProduct(string productId)
        {
            if (IsOpeningBox || _isPurchasingProduct)
                return;

            if (!ApplicationContextProxy.UserProfile.Tutorials.ClaimedFirstBoosterPack)
            {
                ApplicationContextProxy.UserProfile.Tutorials.ClaimedFirstBoosterPack = true;
                ApplicationContextProxy.UserProfile.Save();

                TutorialController.CompleteEncounterTutorial();
                _shouldUpdateModifiedTutorialFlag = true;
                _boosterTutorial.OnClaimedProduct();

                _listView.DisableOpenCategory(false);
            }

            // productId must belong to a product loaded into _boxProducts by the latest
            // LoadContent, since the result is used without a null check.
            var product = _boxProducts.Find((bp) => bp.Id == productId);
            // All three prices must be covered. Otherwise a hard-currency shortfall opens the hard
            // currency store, and any other shortfall shows OutOfCurrency. Example: Soft 100
            // against price 50 and Hard 0 against price 10 goes to the store branch.
            if (ApplicationContextProxy.UserProfile.Currency.Soft >= product.SoftCurrencyPrice &&
                ApplicationContextProxy.UserProfile.Currency.Hard >= product.HardCurrencyPrice &&
                ApplicationContextProxy.UserProfile.Currency.Elite >= product.EliteCurrencyPrice)
            {
                var hasNewCards = HasNewCards(product);
                if (!hasNewCards)
                {
                    return;
                }
                // Raised before the purchase coroutine starts, so listeners react before any
                // network work begins.
                _eventDispatcher.OnOpeningBoxProductEvent.Invoke();
                StartCoroutine(DoPurchaseBoxProduct(product));
            }
            else if (ApplicationContextProxy.UserProfile.Currency.Hard < product.HardCurrencyPrice)
            {
                MixpanelManager.Instance.OpenStoreMethod = MixpanelManager.StoreMethod.OutOfCoins;
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.HardCurrencyStore);

                _eventDispatcher.OnDisablePurchaseButtonEvent.Invoke(false);
            }
            else
            {
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OutOfCurrency);
                _eventDispatcher.OnDisablePurchaseButtonEvent.Invoke(false);
            }
        }

        /// <summary>
        /// Builds one BoosterCard per booster id of each granted card with positive quantity. Each
        /// BoosterCard gets a newly created card UI object, a CollectionCard with its card set, and
        /// the salvage currency and amount. Cards are grouped by booster Index. Every created UI
        /// object, including a double-sided back face, is later destroyed by OnFinishedBoxFlow.
        /// </summary>
        public static List<List<BoosterCard>> PayloadToList(PurchaseResult payload)
        {
            var seenCards = new List<string>();
            var collection = ApplicationContextProxy.UserProfile.Collection;
            var cards = new Dictionary<int, List<BoosterCard>>();
            var salvageBaseConfig =
                ApplicationContextProxy
                    .StaticDatabaseLocator
                    .Get<IGameConfigurationDatabase>()
                    .GetConfiguration("salvage_base_cost")
                    .GetComponent<SalvageConversionData>();
                        
            // Refreshes card sets on the collection before CardSet is read from collection cards
            // below.
            ApplicationContextProxy.UserProfile.Collection.UpdateCardsCardSet();
                        
            for (int i = 0; i < payload.Items.Cards.Count; i++)
            {
                var card = payload.Items.Cards[i];
                var collectionCard = collection.GetCardByStaticId(card.StaticId);
                for (int j = 0; j < card.BoosterIds.Count; j++)
                {
                    // A card with zero or negative quantity is skipped for every booster id it
                    // lists.
                    if (payload.Items.Cards[i].Quantity <= 0)
                        continue;

                    var option = new BoosterCard();
                    option.Card = SingletonBehaviour<CardFactory>.Instance.CreateCardUI(card.StaticId);
                    option.CollectionCard = new CollectionCard(collectionCard.Entity, card);
                    option.IsNewCard = false;
                    option.CollectionCard.SetCardSet(collectionCard.CardSet);
                    option.DuplicateCurrency = option.CollectionCard.CardSet.SalvagingCurrency;
                    option.DuplicateCurrencyAmount = salvageBaseConfig.GetValueForCard(option.CollectionCard);

                    var cardData = option.Card.Data;
                    if (cardData.TransformType == CardTransformType.DoubleSidedFront)
                    {
                        var doublesided = option.Card.GetComponent<DoubleSidedBase>();
                        if (doublesided != null)
                        {
                            // The chained assignment links the faces both ways: the front's
                            // SourceCard becomes the new back face, whose own SourceCard is set to
                            // the front. OnFinishedBoxFlow destroys the back through this link.
                            var reference = SingletonBehaviour<CardFactory>.Instance.CreateCardUI(cardData.TransformId);
                            (doublesided.SourceCard = reference)
                                .GetComponent<DoubleSidedBase>().SourceCard = option.Card;
                        }
                    }

                    // Cards sharing a booster Index end up in the same inner list.
                    var booster = card.BoosterIds[j].Index;
                    if (!cards.ContainsKey(booster))
                        cards[booster] = new List<BoosterCard>();

                    cards[booster].Add(option);
                    // Marked new when the collection quantity minus the granted quantity is zero
                    // or less. Example: collection 2 and payload 2 gives 0, so new; collection 3
                    // and payload 1 gives 2, so not new.
                    if (collectionCard.Quantity - card.Quantity <= 0)
                        option.IsNewCard = true;
                }
            }

            return new List<List<BoosterCard>>(cards.Values);
        }

        /// <summary>
        /// Snapshots decks and locks the menu before creating a transaction for one unit, then
        /// polls until it completes. On success the payload becomes _purchasedCards and the opening
        /// starts. On failure OnFinishedBoxFlow unlocks the menu and reloads the shop.
        /// </summary>
        private IEnumerator DoPurchaseBoxProduct(Product product)
        {
            GrabDeckSnapShot(ref _deckSnapshot);
            SetMainMenuInteractable(false);
            _isPurchasingProduct = true;

            var productTransactionRepo = ApplicationContextProxy.ProductTransactionRepo;

            var transactionId = productTransactionRepo.CreateProductTransaction(product, 1, string.Empty);

            while (!productTransactionRepo.IsProductTransactionCompleted(transactionId))
            {
                yield return null;
            }

            if (productTransactionRepo.IsProductTransactionSuccessful(transactionId))
            {
                var payload = productTransactionRepo.GetProductTransactionPayload<PurchaseResult>(transactionId);

                _purchasedCards = PayloadToList(payload);

                OpenBoxProduct(product.Id);
            }
            else
            {
                OnFinishedBoxFlow();
            }

            // The tutorial flag is consumed whether or not the transaction succeeded.
            if (_shouldUpdateModifiedTutorialFlag)
            {
                ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
                _shouldUpdateModifiedTutorialFlag = false;
            }

            // Cleared after either branch; by then IsOpeningBox already guards a successful
            // opening.
            _isPurchasingProduct = false;
        }

        /// <summary>
        /// Only IsOpeningBox is checked here. Unlike the purchase path, the first-claim branch
        /// neither saves the profile nor sets _shouldUpdateModifiedTutorialFlag.
        /// </summary>
        private void OnClaimBoxProduct(string productId)
        {
            if (IsOpeningBox)
                return;

            if (!ApplicationContextProxy.UserProfile.Tutorials.ClaimedFirstBoosterPack)
            {
                ApplicationContextProxy.UserProfile.Tutorials.ClaimedFirstBoosterPack = true;

                TutorialController.CompleteEncounterTutorial();
                _boosterTutorial.OnClaimedProduct();

                _listView.DisableOpenCategory(false);
            }

            _eventDispatcher.OnOpeningBoxProductEvent.Invoke();

            StartCoroutine(DoClaimBoxProduct(productId));
        }

        /// <summary>
        /// Queues the claim request and polls it to completion. On success it may first wait for a
        /// SetTutorial request, then converts the payload and opens the boosters. Any failure ends
        /// with OnFinishedBoxFlow; error code 409 additionally reloads the profile and shows a
        /// popup.
        /// </summary>
        private IEnumerator DoClaimBoxProduct(string productId)
        {
            GrabDeckSnapShot(ref _deckSnapshot);
            SetMainMenuInteractable(false);

            var backendSvcRepo = ApplicationContextProxy.BackendServiceRequestRepo;

            var factory = ServiceRequestFactory.CreateFactory(() => NetworkPurchaseService.ClaimProduct(productId));
            var requestId = backendSvcRepo.QueueBackendServiceRequest("Service_Purchase_ClaimProduct", factory,
                new BackendServiceRequestSettings(true, false, -1, null)
                {
                    AllowCancelOnError = true,
                    TreatErrorAsSuccess = 409,
                });

            while (!backendSvcRepo.IsBackendServiceRequestCompleted(requestId))
            {
                yield return null;
            }

            if (backendSvcRepo.IsBackendServiceRequestSuccessful(requestId))
            {
                var payload = backendSvcRepo.GetBackendServiceRequestPayload<PurchaseResult>(requestId);

                //	granting the booster resets the flag, so this removes the blinking indicator from the hamburger menu
                if (_shouldUpdateModifiedTutorialFlag)
                {
                    // The SetTutorial request is awaited, but its result is not checked before the
                    // opening starts.
                    var requestFactory = ServiceRequestFactory.CreateFactory(ProfileService.SetTutorial);
                    var requestTutoId = backendSvcRepo.QueueBackendServiceRequest("Service_Profile_SetTutorial", requestFactory,
                        new BackendServiceRequestSettings(true, false, -1, null)
                        {
                            AllowCancelOnError = true
                        });

                    while (!backendSvcRepo.IsBackendServiceRequestCompleted(requestTutoId))
                    {
                        yield return null;
                    }
                }

                _purchasedCards = PayloadToList(payload);

                OpenBoxProduct(productId);
            }
            else
            {
                // Any code other than 409 goes straight to OnFinishedBoxFlow.
                int iError = backendSvcRepo.GetBackendServiceRequestErrorCode(requestId);
                if (iError == 409) // already owned
                {
                    // retrieve profile again because we might have some "consumed" item(s) displaying
                    factory = ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile);
                    // The profile reload is queued under the same request name as the claim, with
                    // cancel-on-error disabled.
                    requestId = backendSvcRepo.QueueBackendServiceRequest("Service_Purchase_ClaimProduct", factory,
                        new BackendServiceRequestSettings(true, false, -1, null)
                        {
                            AllowCancelOnError = false
                        });

                    while (!backendSvcRepo.IsBackendServiceRequestCompleted(requestId))
                    {
                        yield return null;
                    }

                    if (backendSvcRepo.IsBackendServiceRequestSuccessful(requestId))
                    {
                        // The popup parameters are set before DisplayGenericPopup is triggered;
                        // the popup and vault refresh happen only if the profile reload succeeded.
                        ApplicationContextProxy.MainMenuEventDispatcher.Parameter = new GenericPopupParameters
                        {
                            Layout = "ConfirmSmallPopup",
                            Title = "Claim_title",
                            Desc = "ActivityHub_Tab_Inbox_AlreadyReceived",
                            Button0 = "General_OkButton"
                        };
                        ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);

                        GameUtility.RefreshVaultItems();
                    }
                }

                OnFinishedBoxFlow();
            }

            if (_shouldUpdateModifiedTutorialFlag)
            {
                ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
                _shouldUpdateModifiedTutorialFlag = false;
            }
        }

        /// <summary>
        /// Parameterless overload used as the listener for events that pass no argument, and for
        /// the failure paths.
        /// </summary>
        private void OnFinishedBoxFlow()
        {
            OnFinishedBoxFlow(false);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the rate check matches any card that is new
        /// and Mythic, or any Masterpiece card whether new or not. The method then destroys every
        /// created card object and re-enables the menu with the same key used to lock it. It
        /// reloads content unless destroying, and clears IsOpeningBox before the optional rate
        /// prompt.
        /// </summary>
        private void OnFinishedBoxFlow(bool destroying)
        {
            var hasMythicCard = false;
            if (_purchasedCards != null)
            {
                hasMythicCard = _purchasedCards.Any(
                    l => l.Any(c => (c.IsNewCard
                        && c.CollectionCard.Data.Rarity == Rarity.Mythic
                        || c.CollectionCard.Data.Rarity == Rarity.Masterpiece)));
                foreach (var card in _purchasedCards.SelectMany(x => x.Select(c => c.Card)))
                {
                    if (card != null)
                    {
                        // Only front faces carry a linked back face, which was created separately
                        // in PayloadToList and is destroyed here alongside the front.
                        if (card.Data.TransformType == CardTransformType.DoubleSidedFront)
                        {
                            var doublesided = card.GetComponent<DoubleSidedBase>();
                            if (doublesided != null && doublesided.SourceCard != null)
                            {
                                GameObject.Destroy(doublesided.SourceCard.gameObject);
                            }
                        }
                        GameObject.Destroy(card.gameObject);
                    }
                }
            }

            var mainMenu = GameObject.FindObjectOfType<MainMenuContext>();
            if (mainMenu != null)
            {
                mainMenu.SetMainMenuInteractable(true, "BoosterController");
                // The top bar is shown again only once the menu FTUE is complete.
                if (ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
                {
                    mainMenu.ShowTopBarWithTween();
                }
            }

            // Skipped on the OnDestroy path, so no reload is started for a controller that is
            // going away.
            if (!destroying)
            {
                ReloadContent();
            }

            IsOpeningBox = false;

            // Both a qualifying card and the profile's ShouldShowRateMe check are required for the
            // prompt.
            if (hasMythicCard && ApplicationContextProxy.UserProfile.ShouldShowRateMe(true))
            {
				ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.RateMePrompt);
			}
		}

        /// <summary>
        /// During the menu FTUE, opening one category disables further category opening in the list
        /// view.
        /// </summary>
        private void OnOpenCategory(bool isOpened)
        {
            if (isOpened)
            {
                if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
                    _listView.DisableOpenCategory(true);
            }
        }

        /// <summary>
        /// Ignored while a booster is opening. Otherwise it shows a collection preview popup
        /// listing every card the category can drop, with sorting disabled so the order from
        /// GetCardDropList is kept.
        /// </summary>
        private void OnShowCategory(ProductCategory category)
        {
            if (GameUtility.IsBoosterOpening())
                return;

            var cardDropList = GetCardDropList(category);
            var parameter = new DeckEditStateParameters()
            {
                ViewCollection = true,
                ForceShowAllCards = true,
                OpenAsPopup = true,
                OverrideCollection = cardDropList,
                PopupTitleStringLocalized = category.GetLocalizedName(),
                DisableSorting = true
            };

            _mainMenuEventDispatcher.Parameter = parameter;
            _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.CollectionPreview);
        }

        /// <summary>
        /// Collects distinct booster products (by StaticId) from products that are purchasable,
        /// accessible and enabled, or that have a claimable reward. Because &amp;&amp; binds
        /// tighter than ||, a claimable reward alone qualifies. It then lists each weighted card
        /// once, skipping ids absent from the card database or the collection, and sorts the
        /// result.
        /// </summary>
        private List<CollectionCard> GetCardDropList(ProductCategory category)
        {
            var claimableRewards = ApplicationContextProxy.UserProfile.Collection.GetClaimableRewards();

            // NOTE: This only works as long as Masterpiece and Mythic are not in the same booster pack.
            const int MAXIMUM_PRODUCTS = 2;
            // The constant is only the initial capacity; the list still grows if more distinct
            // boosters qualify.
            var boosterProducts = new List<BoosterProduct>(MAXIMUM_PRODUCTS);
            foreach (var prod in category.GetProducts())
            {
                var claimableExists = claimableRewards.Exists(obj => obj.StaticId == prod.Id);
                if (category.Purchasable && prod.IsAccessible() && prod.Enabled || claimableExists)
                {
                    foreach (var booster in prod.GetBoosterProducts())
                    {
                        var boosterExists = boosterProducts.Exists(obj => obj.StaticId == booster.StaticId);
                        if (!boosterExists)
                        {
                            boosterProducts.Add(booster);
                        }
                    }
                }
            }

            var cardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();

            // NOTE: This part is modified to show all cards that has a chance of being out there. When there are multiple
            // boosters available with guaranteed 10 foil boosters, this still list all the cards. (It shows how much
            // better the odds are).

            var processedCards = new HashSet<string>();
            var collectionCards = new List<CollectionCard>();
            foreach (var booster in boosterProducts)
            {
                foreach (var weight in booster.GetCardWeights())
                {
                    var cardId = weight.CardId;
                    // HashSet.Add returns false for an id already seen, so a card shared by
                    // several boosters is listed once.
                    var added = processedCards.Add(cardId);
                    if (added)
                    {
                        var card = cardDatabase.GetCard(cardId);
                        if (card != null)
                        {
                            var collectionCard = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(card.Id);
                            if (collectionCard == null)
                            {
                                Debug.Log("null caed : " + card.Id);
                                continue;
                            }
                            collectionCards.Add(collectionCard);
                        }
                    }
                }
            }
           
            collectionCards.Sort(BoosterCardSort);
            return collectionCards;
        }

        /// <summary>
        /// Reads only the first product's first booster and keeps the weight order without
        /// de-duplication or sorting. Cards the collection lacks are skipped.
        /// </summary>
        private List<CollectionCard> GetCardDropList_Old(ProductCategory category)
        {
            var product = category.GetProducts().FirstOrDefault();
            var boosterProduct = product.GetBoosterProducts().FirstOrDefault();

            var cardWeight = boosterProduct.GetCardWeights().ToList();
            var cardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            var cardEntities = new List<CollectionCard>();
            for (int i = 0; i < cardWeight.Count; ++i)
            {
                var cardId = cardWeight[i].CardId;
                var card = cardDatabase.GetCard(cardId);

                var userCard = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(card.Id);
                if (userCard != null)
                {
                    cardEntities.Add(userCard);
                }
            }
            return cardEntities;
        }

        /// <summary>
        /// Puts the card with the larger Rarity value first, then orders ties by ordinal title.
        /// Example: l rarity 3 and r rarity 1 gives 1 minus 3, which is -2, so l first; equal
        /// rarities with titles "Angel" and "Bolt" put "Angel" first.
        /// </summary>
        public static int BoosterCardSort(CollectionCard l, CollectionCard r)
        {
            var compare = r.Data.Rarity - l.Data.Rarity;
            if (compare == 0)
                compare = string.CompareOrdinal(l.Data.Title, r.Data.Title);
            return compare;
        }

        /// <summary>
        /// A finished promotion purchase can change what the shop shows, so the content is
        /// reloaded.
        /// </summary>
        public void OnFinishedPromotionPurchaseFlow()
        {
            ReloadContent();
        }

        public void OnBoosterRefreshEvent()
        {
            ReloadContent();
        }

        /// <summary>
        /// Looks up the MainMenuContext on each call and does nothing when none exists. The key
        /// "BoosterController" matches the one OnFinishedBoxFlow uses to re-enable the menu.
        /// </summary>
        private void SetMainMenuInteractable(bool bInteractable)
        {
            var mainMenu = GameObject.FindObjectOfType<MainMenuContext>();
            if (mainMenu != null)
            {
                mainMenu.SetMainMenuInteractable(bInteractable, "BoosterController");
            }
        }

    }
}
