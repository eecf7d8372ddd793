/*
 * Runs the booster-crafting screen. Three carousels pick a format, rarity and color, and each
 * focus change stores that filter, rebuilds the candidate card lists from the salvage booster's
 * weighted cards, and recomputes the price from a static conversion table. Setup must run first,
 * because it loads that table, the format-to-series map and the base card pool that
 * GenerateBooster filters. A purchase is confirmed through a popup and then queued as a backend
 * request. When its promise is fulfilled, the box opens and the spend is tracked. m_bIsOpeningBox
 * blocks further purchases and previews from the moment the request is queued until one second
 * after a successful craft.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Lorrorio.Core;
using Lorrorio.Core.Extensions;
using Lorrorio.Localization;
using Lorrorio.Unity.AssetBundleManager.Promises;
using MTGPQ.Controller;
using Lorrorio.UI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using Solmevio.Utils;
using UnityEngine;

public class SalvageController : MonoBehaviour
{
    #region Constants

    /// <summary>
    /// Configuration key whose SalvageConversionData supplies the format, color, rarity and
    /// no-duplicate multipliers used by GetBoosterCost.
    /// </summary>
    private const string SalvageConfigKey = "crafting_base_cost";
    #endregion

    /// <summary>
    /// Filled lazily by GetCraftableFormats: null means not loaded yet, and an empty list means the
    /// salvage database was unavailable.
    /// </summary>
    private List<FormatType> _formats;


    #region Fields

    [SerializeField]
    private FontSettingFactory _fontSettingFactory;
    [SerializeField]
    private MainMenuEventDispatcher _mainMenuEventDispatcher;
    [SerializeField]
    private SalvageView _view;
    [SerializeField]
    private SalvagePopup _salvagePopup;
    [SerializeField]
    private GameObject[] _focusObjects;
    [SerializeField]
    private Canvas[] _focusCanvases;

    [SerializeField]
    private GameObject                              m_pNicolButton;

    #endregion

    #region Static Fields

    /// <summary>
    /// Static so the static GetBoosterCost can read it; it stays null until Setup loads it, and
    /// until then GetBoosterCost returns -1.
    /// </summary>
    private static SalvageConversionData _baseSalvageCostData;

    #endregion

    #region Data Structures

    /// <summary>
    /// Order matches the color carousel, because Randomize and SetColor use indexes into this list;
    /// index 0 (None) is the starting pick.
    /// </summary>
    private readonly List<ManaColor> _colors = new List<ManaColor>
    {
        ManaColor.None,
        ManaColor.White,
        ManaColor.Blue,
        ManaColor.Black,
        ManaColor.Red,
        ManaColor.Green,
        ManaColor.Colorless
    };

    /// <summary>
    /// Rarity carousel order; Setup inserts Masterpiece at the front, so after Setup the last
    /// entry, Common, is the starting pick.
    /// </summary>
    private readonly List<Rarity> _rarities = new List<Rarity>
    {
        Rarity.Mythic,
        Rarity.Rare,
        Rarity.Uncommon,
        Rarity.Common
    };

    #endregion

    #region Saved State

    /// <summary>
    /// Current filters, written only by the OnChange handlers and read by GenerateBooster,
    /// UpdateBoosterCost and the purchase path.
    /// </summary>
    private FormatType _formatFilter;
    private Rarity _rarityFilter;
    private ManaColor _colorFilter;
    private bool _allowDuplicates;

    /// <summary>
    /// Undiscounted cost of the current selection, refreshed by UpdateBoosterCost; the discounted
    /// figure is only sent to the view.
    /// </summary>
    private int _customBoosterCost;

    #endregion

    #region Config

    [SerializeField]
    private float _randomizeAnimSpeed = 0.15f;
    #endregion

    /// <summary>
    /// Set once a craft request is queued and cleared one second after it succeeds; while set,
    /// ShowBoosterContent and PurchaseCraftedBooster return early.
    /// </summary>
    private bool m_bIsOpeningBox;

    /// <summary>
    /// Collection entries for each positively weighted card of the base salvage booster;
    /// GenerateBooster copies this into _customBooster before each filtering.
    /// </summary>
    private readonly List<CollectionCard> _allValidBoosterCards = new List<CollectionCard>();
    /// <summary>
    /// Maps each format to the series of all card sets in that format, built in Setup and passed to
    /// the filter in GenerateBooster.
    /// </summary>
    private readonly Dictionary<FormatType, List<SeriesType>> _seriesMap = new Dictionary<FormatType, List<SeriesType>>();

    /// <summary>
    /// Filter results: the first list is used when duplicates are allowed, the second when they are
    /// not, following _allowDuplicates everywhere.
    /// </summary>
    private List<CollectionCard> _customBooster = new List<CollectionCard>();
    private List<CollectionCard> _customUnownedBooster = new List<CollectionCard>();

    /// <summary>
    /// On regaining focus, re-applies the stored rarity with regeneration, so the lists, count and
    /// cost are rebuilt against the current collection.
    /// </summary>
    public void OnFocusChanged(bool focused)
    {
        for (var i = 0; i < _focusCanvases.Length; i++)
        {
            _focusCanvases[i].enabled = focused;
        }

        _focusObjects.SetAllActive(focused);

        _view.IsViewActive = focused;
        if (focused)
        {
            OnChangeRarity(_rarityFilter, true);
        }
    }

    public List<FormatType> GetCraftableFormats()
    {
        if (_formats == null)
        {
            var service = ApplicationContextProxy.StaticDatabaseLocator.Get<ISalvageDatabase>();
            if (service != null)
            {
                var salvageIndex = GameUtility.GetSalvageScheduleIndex();
                // Uses the format list at the current salvage schedule index and copies it into a
                // new list that is then cached.
                _formats = new List<FormatType>(service.GetFrontendSalvageData().AvailableFormats[salvageIndex]);
            }
            else
            {
                Debug.LogError("could not init format list.");
                _formats = new List<FormatType>();
            }
        }
        return _formats;
    }

    /// <summary>
    /// Loads the static cost table and builds the series map before any filter is applied. With
    /// parameters, it restores that selection and builds the booster once. Without parameters, it
    /// moves the carousels to their starting indices instead.
    /// </summary>
    public void Setup(SalvageStateParameters parameters)
    {
        var configurationDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
        _baseSalvageCostData = configurationDatabase.GetConfiguration(SalvageConfigKey).GetComponent<SalvageConversionData>();

        var cardSetDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardSetDatabase>();
        var cardSets = cardSetDatabase.GetAllCardSets();
        // Groups each card set's series under its format, creating the list on the format's first
        // appearance.
        for(int i=0;i<cardSets.Count;i++)
        {
            if (_seriesMap.ContainsKey(cardSets[i].Format))
            {
                _seriesMap[cardSets[i].Format].Add(cardSets[i].Series);
            }
            else
            {
                _seriesMap.Add(cardSets[i].Format, new List<SeriesType> { cardSets[i].Series });
            }
        }

        var hasShowMasterpiece = true;
        if (hasShowMasterpiece)
        {
            // Masterpiece goes first, so the rarity list becomes Masterpiece, Mythic, Rare,
            // Uncommon, Common before the carousels and popup are built from it.
            _rarities.Insert(0, Rarity.Masterpiece);
        }

        // The carousels and the advanced popup receive the same lists, so their indexes refer to
        // the same entries.
        SetupCarousels(GetCraftableFormats(), _rarities, _colors);
        _view.AdvancedPopup.Setup(GetCraftableFormats(), _rarities, _colors, _fontSettingFactory, this);

        // The base pool must exist before the GenerateBooster call below filters it.
        GetBaseBooster();

        if (parameters != null)
        {
            // The three filter changes pass false to skip rebuilding; the forced duplicates change
            // updates the view, and GenerateBooster then builds the lists and cost once.
            OnChangeFormat(parameters.Format, false);
            OnChangeRarity(parameters.Rarity, false);
            OnChangeColor(parameters.Color, false);
            OnChangeAllowDuplicates(parameters.AllowDuplicates, true);
            GenerateBooster();
        }
        else
        {
            SetupCarouselInitialOptions();
            // force makes the view and cost update even though _allowDuplicates already holds
            // false.
            OnChangeAllowDuplicates(false, true);
        }

        // The toggle means "no duplicates", so its value is inverted; without force, a value equal
        // to the current one is ignored.
        _view.NoDuplicatesButton.onValueChanged.AddListener((bool b) => OnChangeAllowDuplicates(!b));
        
        // On the first visit only, records the contextual tutorial in the profile, shows the info
        // popup and sends the tutorial state to the backend.
        if( ApplicationContextProxy.UserProfile.Tutorials.CompletedContextualTutorials.Contains( "CraftingBooster" ) == false )
        {
            ApplicationContextProxy.UserProfile.Tutorials.CompletedContextualTutorials.Add( "CraftingBooster" );
            ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
            _salvagePopup.ShowInfoPopup( true );
                        
            StartCoroutine( UpdateTutorial());
        }

        if( m_pNicolButton != null )
        {
            try
            {

                // Gathers the date range of each salvage schedule entry for the m_pNicolButton
                // setup; any exception here is caught, so Setup completes without it.
                var salvageSchedule = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().GetConfiguration("salvage_schedule_indices").GetComponent<SalvageScheduleData>();
                List<DateRange> mDateRangeList = new List<DateRange>();
                foreach (SalvageScheduleItemData entry in salvageSchedule.Items)
                {
                    mDateRangeList.Add(entry.Date);
                }
                Nicol.Setup(m_pNicolButton, "Salvage Schedules", mDateRangeList, _mainMenuEventDispatcher, null, null);
            }
            catch (Exception)
            {

            }
        }

    }

    /// <summary>
    /// Fills each carousel from its list and puts it at index 0 with speed -1. Item data is cast
    /// back to the carousel's enum, so each list must hold that enum type. The format and rarity
    /// carousels also get the drag listener; the color carousel does not.
    /// </summary>
    private void SetupCarousels(List<FormatType> formats, List<Rarity> rarities, List<ManaColor> colors)
    {
        _view.FormatSelection.Show(formats);
        var formatSelectionItems = _view.FormatSelection.GetItems();
        for (int i = 0; i < formatSelectionItems.Count; i++)
        {
            var item = formatSelectionItems[i];
            var selectionItem = item.GetComponent<FormatSelectionItem>();
            if (selectionItem != null)
            {
                selectionItem.Setup((FormatType)item.data, _fontSettingFactory);
            }
        }
        _view.FormatSelection.Carousel.GoToIndex(0, -1);
        _view.FormatSelection.Carousel.OnDragStateChanged.AddListener(OnSalvageElementBeginDrag);
        _view.FormatSelection.Carousel.OnElementFocused.AddListener(OnFormatElementFocused);

        _view.RaritySelection.Show(rarities);
        var raritySelectionItems = _view.RaritySelection.GetItems();

        for (int i = 0; i < raritySelectionItems.Count; i++)
        {
            var item = raritySelectionItems[i];
            var selectionItem = item.GetComponent<RaritySelectionItem>();
            selectionItem.Setup((Rarity)item.data);
        }
        _view.RaritySelection.Carousel.GoToIndex(0, -1);
        _view.RaritySelection.Carousel.OnDragStateChanged.AddListener(OnSalvageElementBeginDrag);
        _view.RaritySelection.Carousel.OnElementFocused.AddListener(OnRarityElementFocused);

        _view.ColorSelection.Show(colors);
        var colorSelectionItems = _view.ColorSelection.GetItems();
        for (int i = 0; i < colorSelectionItems.Count; i++)
        {
            var item = colorSelectionItems[i];
            var selectionItem = item.GetComponent<ColorSelectionItem>();
            selectionItem.Setup((ManaColor)item.data);
        }
        _view.ColorSelection.Carousel.GoToIndex(0, -1);
        _view.ColorSelection.Carousel.OnElementFocused.AddListener(OnColorElementFocused);
    }

    private void OnSalvageElementBeginDrag(UICarousel.DragState eDragState)
    {
        // Any drag state other than Idle disables the buy button while a selection is in motion.
        if(eDragState != UICarousel.DragState.Idle)
        {
            _view.DisableBuyButton();
        }
    }

    /// <summary>
    /// The focus handlers read the enum back from the focused item's data and apply it with
    /// regeneration.
    /// </summary>
    private void OnFormatElementFocused(RectTransform tr)
    {
        var selectionItem = tr.GetComponent<UISelectionListItem>();
        var format = (FormatType)selectionItem.data;
        OnChangeFormat(format, true);
    }

    private void OnRarityElementFocused(RectTransform tr)
    {
        var selectionItem = tr.GetComponent<UISelectionListItem>();
        var rarity = (Rarity)selectionItem.data;
        OnChangeRarity(rarity, true);
    }

    private void OnColorElementFocused(RectTransform tr)
    {
        var selectionItem = tr.GetComponent<UISelectionListItem>();
        var color = (ManaColor)selectionItem.data;
        OnChangeColor(color, true);
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so each pick is a valid index. The
    /// filters are not set here; only the carousel positions change.
    /// </summary>
    public void Randomize(bool immediate = false)
    {
        var randomFormat = UnityEngine.Random.Range(0, GetCraftableFormats().Count);
        var randomRarity = UnityEngine.Random.Range(0, _rarities.Count);
        var randomColor = UnityEngine.Random.Range(0, _colors.Count);

        var speed = immediate ? -1 : _randomizeAnimSpeed;
        _view.FormatSelection.Carousel.GoToIndex(randomFormat, speed);
        _view.RaritySelection.Carousel.GoToIndex(randomRarity, speed);
        _view.ColorSelection.Carousel.GoToIndex(randomColor, speed);
    }

    /// <summary>
    /// Format and color start at their first entries and rarity at its last, which is Common after
    /// Setup's insert.
    /// </summary>
    public void SetupCarouselInitialOptions()
    {
        int format = 0;

        int rarity = _rarities.Count-1;
        int color = 0;

        var speed = -1f;

        _view.FormatSelection.Carousel.GoToIndex(format, speed);
        _view.RaritySelection.Carousel.GoToIndex(rarity, speed);
        _view.ColorSelection.Carousel.GoToIndex(color, speed);
    }

    /// <summary>
    /// Opens the collection preview with the pool that matches the duplicates setting as an
    /// override collection; it returns early on an empty pool or while a box is opening.
    /// </summary>
    public void ShowBoosterContent()
    {
        if (m_bIsOpeningBox)
            return;

        var cards = _allowDuplicates ? _customBooster : _customUnownedBooster;

        if (cards.Count <= 0)
            return;

        _view.IsViewActive = false;
        _mainMenuEventDispatcher.Parameter = new DeckEditStateParameters
        {
            ViewCollection = true,
            OverrideCollection = cards,
            ForceShowAllCards = true,
            CanRename = true,
            PopupTitleString = string.Format(Localization.GetString("Salvage_WinCard_Text"), cards.Count)
        };

        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.CollectionPreview);
    }

    /// <summary>
    /// Uses the salvage booster at the current schedule index when more than one exists and the
    /// index is in range, otherwise the first one. For example, with three boosters, index 1 picks
    /// the second and index 5 falls back to the first.
    /// </summary>
    private void GetBaseBooster()
    {
        var boosterDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>();
        var salvageBoosters = new List<Entity>(boosterDatabase.GetBoostersByTag("SalvageBooster"));
        if (salvageBoosters.Count <= 0)
        {
            Debug.LogError("No base boosters were found");
            return;
        }

        BoosterProductData baseBooster = null;
        if (salvageBoosters.Count > 1)
        {
            int nSalvageScheduleIndex = GameUtility.GetSalvageScheduleIndex();
            if (nSalvageScheduleIndex < salvageBoosters.Count)
            {
                baseBooster = salvageBoosters[nSalvageScheduleIndex].GetComponent<BoosterProductData>();
            }
        }

        if (baseBooster == null)
            baseBooster = salvageBoosters[0].GetComponent<BoosterProductData>();

        var cardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
        var collection = ApplicationContextProxy.UserProfile.Collection;

        // Keeps only cards with weight above zero that exist in the card database, and adds the
        // user's collection entry for each; a card missing from the collection is logged and
        // skipped.
        for (var i = 0; i < baseBooster.Weights.Count; i++)
        {
            var card = baseBooster.Weights[i];
            if (card.Weight > 0)
            {
                string cardId = card.CardId;
                Entity cardData = cardDatabase.GetCard(cardId);
                if (cardData != null)
                {
                    var collectionCard = collection.GetCardByStaticId(cardId);
                    if (collectionCard != null)
                    {
                        _allValidBoosterCards.Add(collectionCard);
                    }
                    else
                    {
                        Debug.Log( "couldn't find card: " + cardId );
                    }
                }
            }
        }
    }

    public void SetFormat(FormatType newFormat)
    {
        // Moves the carousel instead of setting the filter directly; a format not in the list
        // makes IndexOf return -1, which is passed on unchanged.
        var index = GetCraftableFormats().IndexOf(newFormat);
        _view.FormatSelection.Carousel.GoToIndex(index);
    }

    /// <summary>
    /// generateBooster false lets callers apply several filters before a single rebuild, as Setup
    /// does.
    /// </summary>
    void OnChangeFormat(FormatType newFormat, bool generateBooster = true)
    {
        _formatFilter = newFormat;
        _view.SetFormat(_formatFilter);
        if (generateBooster)
        {
            GenerateBooster();
        }
    }

    public void SetRarity(Rarity newRarity)
    {
        var index = _rarities.IndexOf(newRarity);
        _view.RaritySelection.Carousel.GoToIndex(index);
    }

    private void OnChangeRarity(Rarity newRarity, bool generateBooster = true)
    {
        _rarityFilter = newRarity;
        _view.SetRarity(_rarityFilter);
        if (generateBooster)
        {
            GenerateBooster();
        }
    }

    public void SetColor(ManaColor newColor)
    {
        var index = _colors.IndexOf(newColor);
        _view.ColorSelection.Carousel.GoToIndex(index);
    }

    private void OnChangeColor(ManaColor newColor, bool generateBooster = true)
    {
        _colorFilter = newColor;
        _view.SetColor(_colorFilter);
        if (generateBooster)
        {
            GenerateBooster();
        }
    }
    
    /// <summary>
    /// Returns on an unchanged value unless forced. Only the cost, count and view are refreshed,
    /// because GenerateBooster already keeps both lists. The sound plays whenever duplicates end up
    /// off, including the forced call in Setup.
    /// </summary>
    private void OnChangeAllowDuplicates(bool newAllowDuplicates, bool force = false)
    {
        if (!force && _allowDuplicates == newAllowDuplicates)
        {
            return;
        }
        _allowDuplicates = newAllowDuplicates;

        _view.SetAllowDuplicates(_allowDuplicates);
        UpdateBoosterCost();

        if (!_allowDuplicates)
        {
            MasterAudio.PlaySound("sfx_Crafting_NoDuplicates");
        }
    }

    /// <summary>
    /// Resets the full pool from _allValidBoosterCards. The filter then narrows it by reference and
    /// fills the unowned list from the collection for the format's series, rarity and color. A
    /// format with no series entry leaves the full pool unfiltered and the unowned list empty.
    /// </summary>
    private void GenerateBooster()
    {
        _customBooster.Clear();
        _customBooster.AddRange(_allValidBoosterCards);
        _customUnownedBooster.Clear();
        if (_seriesMap.ContainsKey(_formatFilter))
        {
            FilterUtilities.FilterCardsForSalvageBooster(ref _customBooster, ref _customUnownedBooster, ApplicationContextProxy.UserProfile.Collection, _seriesMap[_formatFilter], _rarityFilter, _colorFilter);
        }
        UpdateBoosterCost();    
    }

    /// <summary>
    /// The view shows the discounted price, while the advanced popup gets the undiscounted cost.
    /// For example, a base of 1000 with a 0.25 discount shows FloorToInt(750) = 750, and
    /// SetDiscountValues receives 0.25 and 1000.
    /// </summary>
    private void UpdateBoosterCost()
    {
        _customBoosterCost = GetBoosterCost(_formatFilter, _colorFilter, _rarityFilter, !_allowDuplicates);

        var customEvent = ApplicationContextProxy.UserProfile.CurrentCustomEvent;
        var discount = customEvent.IsEnabled(PromotionType.BoosterCraftDiscount);
        if (discount)
        {
            var spent = GameUtility.GetPlayerSpentValue();
            var discountPercent = customEvent.GetDiscountForTierValue(spent);
            int modifiedBoosterCost = Mathf.FloorToInt(_customBoosterCost * (1 - discountPercent));
            _view.SetBoosterCost(modifiedBoosterCost, GameUtility.GetFormatCurrency(_formatFilter));

            _view.SetDiscountValues(discountPercent, _customBoosterCost);
        }
        else
        {
            _view.SetDiscountValues(0, 0);
            _view.SetBoosterCost(_customBoosterCost, GameUtility.GetFormatCurrency(_formatFilter));
        }

        _view.AdvancedPopup.UpdateCurent(_formatFilter, _rarityFilter, _colorFilter, !_allowDuplicates, _customBoosterCost);
        // Count and blocker both use the list that the duplicates setting selects.
        _view.SetCount(_allowDuplicates ? _customBooster.Count : _customUnownedBooster.Count);
        _view.UpdateBlocker(_rarityFilter, _allowDuplicates ? _customBooster.Count : _customUnownedBooster.Count);
        _view.SetVIPBanner(_rarityFilter);
    }

    /// <summary>
    /// Cost is the product of the format, color, rarity and no-duplicate multipliers, rounded to
    /// the nearest int. For example, 100 × 1.5 × 2 × 1.2 gives 360, and with a 0.25 discount it
    /// floors to 270. A format absent from the table, or priced at zero or less, costs 0.
    /// </summary>
    public static int GetBoosterCost( FormatType format, ManaColor colorFilter, Rarity rarityFilter, bool noDuplicates, bool bConsiderDiscount = false )
    {
        if (_baseSalvageCostData == null)
        {
            return -1;
        }

        var cost = 0;
        double formatCost = 0;

        // TryGetValue leaves formatCost at 0 for an unlisted format, which takes the zero-cost
        // branch below.
        _baseSalvageCostData.Format.TryGetValue(format, out formatCost);
        if (formatCost > 0)
        {
            double colorCost = _baseSalvageCostData.Color[colorFilter];
            double rarityCost = _baseSalvageCostData.Rarity[rarityFilter];
            double noDuplicateCost = noDuplicates ? _baseSalvageCostData.NoDuplicate : 1;

            cost = Mathf.RoundToInt( ( float ) (formatCost * colorCost * rarityCost * noDuplicateCost) );
        }
        else
        {
            cost = 0;
        }

        // Applies the same tier discount as UpdateBoosterCost, so the purchase price matches the
        // price shown.
        if( bConsiderDiscount == true )
        {
            var customEvent = ApplicationContextProxy.UserProfile.CurrentCustomEvent;

            var discount = customEvent.IsEnabled( PromotionType.BoosterCraftDiscount);
            if (discount)
            {
                var spent = GameUtility.GetPlayerSpentValue();
                var discountPercent = customEvent.GetDiscountForTierValue(spent);
                cost = Mathf.FloorToInt( cost * ( 1 - discountPercent ) ); 
            }
        }
        return cost;
    }

	/// <summary>
	/// The buy button enters unconfirmed; the confirmation popup's OnConfirm calls back with true.
	/// </summary>
	public void PurchaseCraftedBooster() { PurchaseCraftedBooster(false); }

	protected void OnConfirmPurchaseCraftedBooster() { PurchaseCraftedBooster(true); }

	/// <summary>
	/// Returns early on an empty pool, while a box is opening, or in BoosterOpeningState.
	/// Otherwise: a short balance raises OutOfCurrency, an unconfirmed call shows the popup, and a
	/// confirmed call sends the request. The cost includes the discount, so the balance check and
	/// the popup price agree.
	/// </summary>
	protected void PurchaseCraftedBooster(bool bConfirmed)
    {
		var cards = _allowDuplicates ? _customBooster : _customUnownedBooster;
	    if (cards.Count <= 0)
        {
            return;
        }

        if (m_bIsOpeningBox)
            return;
        
        string sCurrentState = ApplicationContextProxy.PresentationHostComponent.Presentation.GetCurrentStateName();
        if (sCurrentState == "BoosterOpeningState")
            return;
        
        var profile = ApplicationContextProxy.UserProfile;
        var cost = GetBoosterCost(_formatFilter, _colorFilter, _rarityFilter, !_allowDuplicates, true);
        var currencyType = GameUtility.GetFormatCurrency(_formatFilter);

        if (profile.Currency.GetCurrency(currencyType) < cost)
        {
            _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OutOfCurrency);
        }
		else if (bConfirmed == false)
		{
            // Localized rarity name above the localized single-card text, all uppercased.
            var txt = $"{Localization.GetString($"Card_Rarity_{_rarityFilter}")}\n{Localization.GetString("Salvage_1card_Text")}".ToUpper();

            _mainMenuEventDispatcher.Parameter = new GenericPopupParameters
			{
				Layout = "BoosterCraftConfirmation",
                Title = "General_ConfirmButton",
                Desc = txt,
                Button0 = $"{cost}",
                OnConfirm = OnConfirmPurchaseCraftedBooster,
				ExtraParameter = _formatFilter
			};
			
			_mainMenuEventDispatcher.TriggerEvent( MainMenuEvents.DisplayGenericPopup );
		}
        else
        {
            // Tracking data for the craft; Possible_Cards takes the unowned count whatever the
            // duplicates setting.
            Dictionary<string, object> pExtraData = new Dictionary<string, object>();
            pExtraData["Curency_Cost"] = cost;
            pExtraData["Curency_Type"] = currencyType;
            pExtraData["Rarity_Filter"] = _rarityFilter;
            pExtraData["Format_Filter"] = _formatFilter;
            pExtraData["Color_Filter"] = _colorFilter;
            pExtraData["Allow_Duplicates"] = _allowDuplicates;
            pExtraData["Possible_Cards"] = _customUnownedBooster.Count;

            // The deck snapshot is taken before the request is queued, then handed to the box
            // opening and the tracking.
            List<DeckInfo> snaphot = new List<DeckInfo>();
			BoosterController.GrabDeckSnapShot(ref snaphot);

			GenericPromise<PurchaseResult> promise = PurchaseBooster(_formatFilter, _colorFilter, _rarityFilter, !_allowDuplicates);

            promise.AddFulfilled(delegate(PurchaseResult r)
            {
                OnCraftSuccessfull(r, snaphot, pExtraData);
            });

            // The request coroutine yields at least once before it can fulfil, so this flag is
            // already set when OnCraftSuccessfull runs.
            m_bIsOpeningBox = true;
        }
    }

    /// <summary>
    /// Opens the crafted box, tracks the spend, rebuilds the lists against the current collection,
    /// and re-enables purchases after one second.
    /// </summary>
    private void OnCraftSuccessfull(PurchaseResult result, List<DeckInfo> deckSnaphots, Dictionary<string, object> pExtraData)
    {
        List<List<BoosterCard>> payload = BoosterController.PayloadToList(result);

        BoosterController.SalvageBooster boosterData = new BoosterController.SalvageBooster()
        {
            m_eFormatType = _formatFilter,            
            m_eRarity = _rarityFilter,
        };

        // Fallback product ID, used only when there is no current salvage schedule item.
        string productId = "024c4e31-d16e-4504-8a56-5ee8a843aee1";

        var data = GameUtility.GetSalvageScheduleItemData();
        if (data != null)
        {
            productId = data.ProductId;
        }

        StartCoroutine(BoosterController.DoOpenBoxProduct(productId, payload, _mainMenuEventDispatcher, deckSnaphots, boosterData));

        // Unboxes the int stored under Curency_Cost in PurchaseCraftedBooster.
        int nSpentValue = (int)pExtraData["Curency_Cost"];

        // Each currency type puts the amount in its own argument slot (soft, hard, elite, basic,
        // in that order); other types are not tracked here.
        switch ((CurrencyType)pExtraData["Curency_Type"])
        {
            case CurrencyType.Soft:
                SingletonBehaviour<MixpanelManager>.Instance.TrackPurchaseProduct("Craft", nSpentValue, 0, 0, 0, "Craft", false);
                break;
            case CurrencyType.Hard:
                SingletonBehaviour<MixpanelManager>.Instance.TrackPurchaseProduct("Craft", 0, nSpentValue, 0, 0, "Craft", false);
                break;
            case CurrencyType.Elite:
                SingletonBehaviour<MixpanelManager>.Instance.TrackPurchaseProduct("Craft", 0, 0, nSpentValue, 0, "Craft", false);
                break;
            case CurrencyType.Basic:
                SingletonBehaviour<MixpanelManager>.Instance.TrackPurchaseProduct("Craft", 0, 0, 0, nSpentValue, "Craft", false);
                break;
        }

        SingletonBehaviour<MixpanelManager>.Instance.TrackPurchaseCraftedBooster(result, deckSnaphots, pExtraData);

        GenerateBooster();

        Scheduler.Execute(()=> 
        {
            m_bIsOpeningBox = false;  
        }, 1.0f );
    }


    /// <summary>
    /// Returns the promise at once and runs the request on the shared CoroutineHelper instance
    /// rather than on this controller.
    /// </summary>
    private static GenericPromise<PurchaseResult> PurchaseBooster(FormatType format, ManaColor color, Rarity rarity, bool noDuplicates)
    {
        var promise = new GenericPromise<PurchaseResult>();

        SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DoPurchaseBooster(format, color, rarity, noDuplicates, promise));

        return promise;
    }

	/// <summary>
	/// Queues the craft request, polls once per frame until it completes, then fulfils the promise
	/// with the payload or fails it with the error code.
	/// </summary>
	private static IEnumerator DoPurchaseBooster(FormatType format, ManaColor color, Rarity rarity, bool noDuplicates, GenericPromise<PurchaseResult> promise)
	{
		IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(() => NetworkPurchaseService.PurchaseBooster(format, color, rarity, noDuplicates));

	    var backendRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
		var requestId = backendRequestRepo.QueueBackendServiceRequest("Service_Craft_booster", requestFactory, new BackendServiceRequestSettings(true, false, -1, null, false, false)
		{
			AllowCancelOnError = true
		});

		bool requestCompleted = false;
		while (!requestCompleted)
		{
		    requestCompleted = backendRequestRepo.IsBackendServiceRequestCompleted(requestId);
		    yield return null;
		}

		var requestSucceeded = backendRequestRepo.IsBackendServiceRequestSuccessful(requestId);
		if (requestSucceeded)
		{
		    var payload = backendRequestRepo.GetBackendServiceRequestPayload<PurchaseResult>(requestId);
		    promise.FulfilPromise(payload);
		}
		else
		{
            promise.FailPromise("Error Code: " + backendRequestRepo.GetBackendServiceRequestErrorCode(requestId));
		}
	}
    /// <summary>
    /// Queues the tutorial save and waits for it to complete; the outcome is not checked.
    /// </summary>
    private static IEnumerator UpdateTutorial()
    {
        var requestFactory = ServiceRequestFactory.CreateFactory(ProfileService.SetTutorial );
        var backendRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
        var requestTutoId = backendRequestRepo.QueueBackendServiceRequest("Service_Profile_SetTutorial", requestFactory, new BackendServiceRequestSettings(true, false, -1, null, false, false)
        {
            AllowCancelOnError = true
        });
        
        while (!backendRequestRepo.IsBackendServiceRequestCompleted(requestTutoId))
        {
           
            yield return null;
        }
    }
}
