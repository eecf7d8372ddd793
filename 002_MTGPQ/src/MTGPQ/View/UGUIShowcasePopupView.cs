/*
 * Fills a store showcase popup from a Product: the price area, title texts, header banner and a
 * grid of reward tiles. SetProduct clears the old tiles, then calls AddRewards once for the
 * product's own rewards and once per bonus discount item. It threads one item counter, the current
 * row and a list of booster ids through every call, so tiles keep filling the same rows and a
 * booster already shown is not repeated. Art requests stored in _artRequests are cancelled in
 * OnDisable if still loading. FixedUpdate counts down the product's active date range and closes
 * the popup when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Model;
using MTGPQ.Utilities;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using Lorrorio.Core.Extensions;
using TMPro;
using System;
using Localization = Lorrorio.Localization;

namespace MTGPQ.View
{
    public class UGUIShowcasePopupView : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _title = default;

        [SerializeField]
        private TextMeshProUGUI _timer = default;

        [SerializeField]
        private TextMeshProUGUI _description = default;

        [SerializeField]
        private GameObject _banner = default;

        [SerializeField]
        private TextMeshProUGUI _caption = default;

        [SerializeField]
        private TextMeshProUGUI _cost = default;

        [SerializeField]
        private UGUIStorePriceView m_pPriceView = default;

        [SerializeField]
        private Button _confirmButton = default;

        [SerializeField]
        private Transform _contentRoot = default;

        [SerializeField]
        private RawImage _header = default;

        [SerializeField]
        private GameObject _prefabContentRow = default;

        [SerializeField]
        private GameObject _prefabContentCurrency = default;

        [SerializeField]
        private GameObject _prefabContentCard = default;

        [SerializeField]
        private GameObject _prefabContentBooster = default;

        [SerializeField]
        private GameObject _prefabContentPlaneswalker = default;

        [SerializeField]
        private GameObject _prefabContentLongDescription = default;

        [SerializeField]
        private PlaneswalkerInfoView _planeswalkerView = default;

        [SerializeField]
        private ShowcasePopupEventDispatcher _eventDispatcher = default;

        [SerializeField]
        private MainMenuEventDispatcher _mainMenuEventDispatcher = default;

        [SerializeField]
        private GameObject _alreadyOwnedWarning = default;

        [Header("Other Currency Type")]
        [SerializeField]
        private GameObject _iapPriceContent = default;

        [SerializeField]
        private GameObject _notIapPriceContent = default;

        [SerializeField]
        private GameObject _hardCurrency = default;

        [SerializeField]
        private GameObject _eliteCurrency = default;

        [SerializeField]
        private GameObject _softCurrency = default;

        [SerializeField]
        private TextMeshProUGUI _currencyValue = default;

        /// <summary>
        /// Holds the art loads whose tiles belong to this popup, so OnDisable can cancel the ones
        /// still pending and then forget them.
        /// </summary>
        private readonly List<ArtManager.Texture2DRequest> _artRequests = new List<ArtManager.Texture2DRequest>();
        /// <summary>
        /// Set by SetProduct and read each physics step by FixedUpdate for the countdown. It
        /// becomes null again once the timer runs out.
        /// </summary>
        private Product _product = null;

        public void SetProduct(Product product)
        {
            _product = product;

            // Clearing first keeps repeated SetProduct calls from stacking confirm handlers on the
            // same button.
            _confirmButton.onClick.RemoveAllListeners();
            _confirmButton.onClick.AddListener(() => _eventDispatcher.TriggerEvent(ShowcasePopupEvents.Confirm));

            // The real-money price layout is the default. It is swapped for the in-game currency
            // layout only when some currency price is positive.
            _iapPriceContent.SetActive(true);
            _notIapPriceContent.SetActive(false);
            
            if (product.EliteCurrencyPrice > 0 ||
                product.HardCurrencyPrice > 0 ||
                product.SoftCurrencyPrice > 0)
            {
                _iapPriceContent.SetActive(false);
                _notIapPriceContent.SetActive(true);
                _hardCurrency.SetActive(false);
                _eliteCurrency.SetActive(false);
                _softCurrency.SetActive(false);
                
                // Only one currency is shown, in the order elite, hard, soft. A product priced at
                // 0 elite, 100 hard and 500 soft shows the hard icon with "100".
                if (product.EliteCurrencyPrice > 0)
                {
                    _eliteCurrency.SetActive(true);
                    _currencyValue.text = product.EliteCurrencyPrice.ToString();
                }
                else if (product.HardCurrencyPrice > 0)
                {
                    _hardCurrency.SetActive(true);
                    _currencyValue.text = product.HardCurrencyPrice.ToString();
                }
                else if (product.SoftCurrencyPrice > 0)
                {
                    _softCurrency.SetActive(true);
                    _currencyValue.text = product.SoftCurrencyPrice.ToString();
                }
            }
            
            // When a price view is wired it formats the price itself. Otherwise the product's
            // preformatted price string goes into the plain cost text.
            if (m_pPriceView != null)
            {
                m_pPriceView.SetProduct(product);
            }
            else
            {
                _cost.text = product.FormattedPrice;
            }

            _title.text = Localization.Localization.GetString(product.LocalizedName);
            _description.text = Localization.Localization.GetString(product.Description);
            // The caption banner is hidden for an empty caption, but the caption text is still set
            // from the localized lookup.
            _banner.SetActive(!string.IsNullOrEmpty(product.Caption));
            _caption.text = Localization.Localization.GetString(product.Caption);
            
            // Old tiles from a previous product are destroyed before new rows are added under the
            // same root.
            _contentRoot.DestroyAllChildren();
            _artRequests.Add(ArtManager.RequestRawImageSprite(product.ProductBanner, _header, Constants.kBackgroundSubPath + product.ProductBanner));

            // The counter and row are shared by reference with every AddRewards call, so bonus
            // tiles continue the grid where the main rewards stopped.
            int itemCount = 0;
            Transform row = null;
            List<RewardData> rewards = product.GetRewards();
            // Boosters are recorded here by product id once shown. A booster already displayed
            // among the main rewards is therefore skipped in the bonus passes.
            List<string> alreadyDisplayedBoosters = new List<string>();
            _alreadyOwnedWarning.SetActive(false);
            
            AddRewards(rewards, ref itemCount, ref row, alreadyDisplayedBoosters);

            var alreadyDisplayedBonus = new List<GameUtility.DiscountItem>();
            // GetBonusRewardCount fills the list with discount items and returns counts read with
            // the same index, so resultBonus[i] is the multiplier for alreadyDisplayedBonus[i].
            var resultBonus = GameUtility.GetBonusRewardCount(product, alreadyDisplayedBonus);

            if (alreadyDisplayedBonus.Count > 0)
            {
                for (int i = 0; i < alreadyDisplayedBonus.Count; i++)
                {
                    var bonus = alreadyDisplayedBonus[i];
                    var count = resultBonus[i];

                    var rewardsBonus = new List<RewardData>();
                    foreach (var reward in bonus.GetRewards())
                    {
                        // Each reward goes through a byte-array round trip into a new RewardData.
                        // Scaling Amount then changes only that new instance, not the bonus item's
                        // own reward: a 50-unit reward with count 3 is shown as 150.
                        byte[] buf = reward.ToByteArray();

                        RewardData deepCopyOfSrc = new RewardData();
                        deepCopyOfSrc.FromByteArray(buf);

                        deepCopyOfSrc.Amount *= count;
                        rewardsBonus.Add(deepCopyOfSrc);
                    }

                    // Passing the discount item makes currency tiles show its bonus icon and a
                    // recolored count. Other reward types ignore it.
                    AddRewards(rewardsBonus, ref itemCount, ref row, alreadyDisplayedBoosters, bonus);
                }
            }

            // The long description always gets a fresh row of its own after all reward tiles.
            if (!string.IsNullOrEmpty(product.LongDescription))
            {
                row = Instantiate(_prefabContentRow).transform;
                row.SetParent(_contentRoot, false);
                GameObject longDescriptionInstance = Instantiate(_prefabContentLongDescription);
                longDescriptionInstance.transform.SetParent(row, false);
                longDescriptionInstance.GetComponentInChildren<TextMeshProUGUI>().text = Localization.Localization.GetString(product.LongDescription);
            }
        }

        /// <summary>
        /// Lays reward tiles into rows of the content root. A row holds up to three slots:
        /// currency, card and planeswalker tiles take one slot and a booster takes two. A new row
        /// starts when there is no row yet or three slots are used. Boosters also start one early
        /// when more than one slot is taken. For example, two currencies followed by a booster put
        /// the booster on a new row with the counter at 2. The next one-slot item joins that row
        /// and brings it to 3.
        /// </summary>
        private void AddRewards(List<RewardData> rewards, ref int itemCount, ref Transform row, List<string> alreadyDisplayedBoosters, GameUtility.DiscountItem pDiscountItem = null)
        {
            foreach (RewardData reward in rewards)
            {
                // Any reward whose id is already in the shown-boosters list is skipped before it
                // can open a row or take a slot.
                if (alreadyDisplayedBoosters.Contains(reward.ProductId)) { continue; }

                if (row == null || itemCount >= 3)
                {
                    row = Instantiate(_prefabContentRow).transform;
                    row.SetParent(_contentRoot, false);
                    itemCount = 0;
                }

                switch (reward.RewardType)
                {
                    case RewardType.CurrencySoft:
                    case RewardType.CurrencyHard:
                    case RewardType.CurrencyElite:
                    case RewardType.CurrencyBasic:
                    case RewardType.CurrencyPremium:
                        {
                            GameObject currencyInstance = Instantiate(_prefabContentCurrency);
                            currencyInstance.transform.SetParent(row, false);
                            UGUIShowcaseCurrencyView currencyView = currencyInstance.GetComponent<UGUIShowcaseCurrencyView>();
                            currencyView.Count.text = "x" + reward.Amount;
                            currencyView.CurrencyIcon.sprite = IconFactory.Instance.GetRewardIcon(reward.RewardType);
                            itemCount++;

                            // The bonus badge is only handled when the currency prefab has one. It
                            // is switched off explicitly so a tile without a discount item never
                            // shows it.
                            if (currencyView.BonusIcon != null)
                            {
                                if (pDiscountItem != null)
                                {
                                    currencyView.BonusIcon.gameObject.SetActive(true);
                                    string sIconName = pDiscountItem.GetIconName();
                                    string sIconPath = string.Format("{0}/{1}", pDiscountItem.GetIconPath(), sIconName);
                                    ArtManager.RequestRawImageSprite(sIconName, currencyView.BonusIcon, sIconPath);
                                    currencyView.Count.color = new Solmevio.Utils.RenrenorColor("FAC057");
                                }
                                else
                                {
                                    currencyView.BonusIcon.gameObject.SetActive(false);
                                }
                            }

                            break;
                        }
                    case RewardType.ClaimableReward:
                        {
                            // A booster needs two slots, so if two are already used on this row it
                            // moves to a new one.
                            if (itemCount > 1)
                            {
                                row = Instantiate(_prefabContentRow).transform;
                                row.SetParent(_contentRoot, false);
                                itemCount = 0;
                            }

                            GameObject boosterInstance = Instantiate(_prefabContentBooster);
                            boosterInstance.transform.SetParent(row, false);
                            UGUIShowcaseBoosterView boosterView = boosterInstance.GetComponent<UGUIShowcaseBoosterView>();
                            // A nested Product is built from the reward's product entity. It
                            // supplies the vault type for the booster art and the booster contents
                            // used by both button handlers below.
                            Entity productEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct(reward.ProductId);
                            var data = productEntity.GetComponent<ProductStoreData>();
                            var rewardProduct = new Product(ApplicationContextProxy.StaticDatabaseLocator.Get<IIAPDatabase>(), ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>(), ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>(), productEntity);
                            // A booster background means the animated booster view is set up.
                            // Otherwise only the store banner art is requested into the icon.
                            if (!string.IsNullOrEmpty(data.BoosterBackground))
                            {
                                BoosterOpeningDefinition boosterOpening = new BoosterOpeningDefinition(rewardProduct);
                                boosterOpening.BoosterColor = IconFactory.Instance.GetBoosterColor(rewardProduct.VaultType);
                                boosterView.BoosterView.Setup(boosterOpening);
                            }
                            else
                            {
                                ArtManager.RequestRawImageSprite(data.ProductBanner, boosterView.Icon, Constants.kBackgroundSubPath + data.ProductBanner);
                            }
                            // The caption takes precedence for the title. The long description
                            // takes precedence over the short description.
                            boosterView.Title.text = string.IsNullOrEmpty(data.Caption) ? data.GetLocalizedName() : Localization.Localization.GetString(data.Caption);
                            boosterView.Description.text = Localization.Localization.GetString(string.IsNullOrEmpty(data.LongDescription) ? data.Description : data.LongDescription);

                            // All rewards in this same list with the reward's product id are
                            // counted, and the booster is shown once with that total. Only the
                            // first occurrence reaches here, because the id is recorded afterwards
                            // and later copies are skipped.
                            int boosterCount = 0;
                            foreach (RewardData reward2 in rewards)
                            {
                                if (string.IsNullOrEmpty(reward2.ProductId)) { continue; }

                                if (reward2.ProductId == reward.ProductId)
                                {
                                    boosterCount++;
                                }
                            }

                            boosterView.Count.text = "x" + boosterCount;
                            itemCount += 2;

                            // The info button opens a popup collection preview. It takes the first
                            // booster product's card weights, resolves each card to the player's
                            // collection entry and sorts them with the booster sort before handing
                            // them over as an override collection.
                            boosterView.GetButtonInfo().onClick.AddListener(delegate
                            {
                                var booster = rewardProduct.GetBoosterProducts().FirstOrDefault();

                                List<CardWeightData> boosterCards = booster.GetCardWeights().ToList();

                                ICardDatabase cardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
                                List<CollectionCard> cardsDisplay = new List<CollectionCard>();
                                for (int i = 0; i < boosterCards.Count; i++)
                                {
                                    Entity c = cardDatabase.GetCard(boosterCards[i].CardId);
                                    CollectionCard realCard = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(c.Id);
                                    cardsDisplay.Add(realCard);
                                }
                                cardsDisplay.Sort(MTGPQ.Controller.BoosterController.BoosterCardSort);

                                DeckEditStateParameters parameter = new DeckEditStateParameters
                                {
                                    ViewCollection = true,
                                    ForceShowAllCards = true,
                                    OpenAsPopup = true,
                                    OverrideCollection = cardsDisplay,
                                    PopupTitleString = string.IsNullOrEmpty(data.Caption) ? data.GetLocalizedName() : Localization.Localization.GetString(data.Caption),
                                    DisableSorting = true,
                                };

                                _mainMenuEventDispatcher.Parameter = parameter;
                                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.CollectionPreview);
                            });

                            // The drop-chance button is optional on the prefab. When present, it
                            // opens the drop chance view for this product with the counted amount.
                            if (boosterView.GetButtonPercentage() != null)
                            {
                                boosterView.GetButtonPercentage().onClick.AddListener(delegate
                                {
                                    DropChancePoupParameters param = new DropChancePoupParameters();
                                    param.m_pProduct = rewardProduct;
                                    param.m_iAmount = boosterCount;

                                    ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = param;
                                    ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowProductDropChance);
                                });
                            }
                            
                            // Recording the id here is what makes the check at the top of the loop
                            // skip repeats of this booster.
                            alreadyDisplayedBoosters.Add(reward.ProductId);
                            break;
                        }
                    case RewardType.UniqueCard:
                        {
                            GameObject cardInstance = Instantiate(_prefabContentCard);
                            cardInstance.transform.SetParent(row, false);
                            UGUIShowcaseCardView cardView = cardInstance.GetComponent<UGUIShowcaseCardView>();
                            Entity cardEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(reward.ProductId);
                            CardArtData cardArt = cardEntity.GetComponent<CardArtData>();
                            CardData Cards = cardEntity.GetComponent<CardData>();
                            string artPath = ArtManager.GetCardArtPath(Cards, cardArt);
                            _artRequests.Add(ArtManager.RequestFramedRawImage(cardArt, artPath, cardView.Icon, cardArt.HandFullRect));
                            cardView.TypeIcon.sprite = IconFactory.Instance.GetCardTypeIcon(Cards.Types, Rarity.Common);
                            cardView.TypeIcon.color = IconFactory.Instance.GetRarityColor(Cards.Rarity);
                            cardView.SetColor(cardEntity.GetComponent<ManaData>());
                            cardView.Title.text = DescriptionGenerator.GetTitleLocalized(Cards);
                            cardView.Count.text = "x1";

                            // A card the player already owns marks its tile and also turns on the
                            // popup-wide warning. SetProduct switches that warning off at the
                            // start of each fill.
                            if (GameUtility.HasCardInInventory(Cards))
                            {
                                cardView.AlreadyOwnedMark.SetActive(true);
                                ShowAlreadyOwnedWarning();
                            }

                            // Tapping a card tile opens it fullscreen through the application
                            // dispatcher, with the card id passed as the parameter object.
                            cardInstance.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = new CardFullscreenParameters
                                {
                                    CardIDs = new List<string> {cardEntity.Id}
                                };
                                ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowCardFullscreen);
                            });

                            itemCount++;
                            break;
                        }
                    case RewardType.Planeswalker:
                        {
                            GameObject planeswalkerInstance = Instantiate(_prefabContentPlaneswalker);
                            planeswalkerInstance.transform.SetParent(row, false);
                            UGUIShowcasePlaneswalkerView planeswalkerView = planeswalkerInstance.GetComponent<UGUIShowcasePlaneswalkerView>();
                            Entity planeswalkerEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(reward.ProductId);
                            PlaneswalkerData data = planeswalkerEntity.GetComponent<PlaneswalkerData>();
                            string artPath = ArtManager.GetPlaneswalkerArtPath(data.Series, data.Art.ArtId);
                            _artRequests.Add(ArtManager.RequestFramedRawImage(data.Art, artPath, planeswalkerView.Icon, data.Art.HandFullRect));
                            planeswalkerView.Title.text = Localization.Localization.GetString(data.Name);
                            planeswalkerView.Count.text = "x1";
                            planeswalkerInstance.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                _planeswalkerView.gameObject.SetActive(true);
                                // A fresh preview planeswalker is created with a new info object,
                                // then given the experience that
                                // CalculateExperienceRequiredToLevel returns for 60 before the
                                // info view is set up with it.
                                Planeswalker planeswalker = new Planeswalker(planeswalkerEntity, new PlaneswalkerInfo(), true);
                                planeswalker.GainExperience(planeswalker.CalculateExperienceRequiredToLevel(60));
                                _planeswalkerView.Setup(planeswalker);
                            });

                            if (GameUtility.HasPlaneswalkerInInventory(planeswalkerEntity.Id))
                            {
                                planeswalkerView.AlreadyOwnedMark.SetActive(true);
                                ShowAlreadyOwnedWarning();
                            }

                            itemCount++;
                            break;
                        }
                    // Deck rewards create no tile and take no slot. A row opened for them before
                    // the switch stays in place.
                    case RewardType.Deck:
                        break;
                }
            }
        }

        /// <summary>
        /// Cancels pending art loads that were tracked in _artRequests and clears the list, so
        /// reopening the popup starts with an empty set.
        /// </summary>
        private void OnDisable()
        {
            for (int i = 0; i < _artRequests.Count; i++)
            {
                if (!_artRequests[i].IsDone)
                {
                    _artRequests[i].Cancel();
                }
            }
            _artRequests.Clear();
        }

        public void ClosePopup()
        {
            _eventDispatcher.TriggerEvent(ShowcasePopupEvents.Close);
        }

        private void ShowAlreadyOwnedWarning()
        {
            _alreadyOwnedWarning.SetActive(true);
        }

        /// <summary>
        /// Runs every physics step to keep the countdown current. A product without dates hides the
        /// timer.
        /// </summary>
        void FixedUpdate()
        {
            if (_product != null && _product.Dates != null && _product.Dates.Count > 0)
            {
                var dateRange = NetworkTime.GetCurrentDateRange(_product.Dates);

                // With no current date range the timer is left exactly as it was on the previous
                // step.
                if (dateRange == null)
                {
                    return;
                }
                
                // When the product asks to hide long dates and the range counts as hidden, the
                // timer is switched off and no close check runs.
                bool isHidden = _product.HideLongDate && GameUtility.IsHiddenDate(dateRange);

                if (isHidden)
                {
                    _timer.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    _timer.gameObject.SetActive(true);
                }

                TimeSpan timeLeft = NetworkTime.UnixTimeStampToDateTime(dateRange.EndDate) - NetworkTime.UtcTime();
                // Less than one second left counts as expired.
                if (timeLeft.TotalSeconds < 1)
                {
                    // Clearing the product first makes the following steps take the no-product
                    // branch, so Close is raised only once.
                    _product = null;
                    ClosePopup();
                }
                else
                {
                    _timer.text = GameUtility.GetTimeLeftString(timeLeft);
                }
            }
            else
            {
                _timer.gameObject.SetActive(false);
            }
        }
    }
}
