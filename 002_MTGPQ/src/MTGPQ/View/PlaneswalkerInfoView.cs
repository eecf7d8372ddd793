/*
 * Shows a detail panel for one planeswalker: a header, ability slots, signed mana bonus labels
 * and, when the planeswalker is unowned and in the store, a priced buy button. Setup must run
 * before the panel is used, because it stores the planeswalker that OnBuyPressed later reads.
 * Setup hides the main menu top bar and records whether it was visible. Closing deactivates the
 * panel, and OnDisable then restores that recorded visibility. Buying either routes to the
 * hard-currency store when the player cannot afford the hard price or sends an upgrade event
 * carrying the planeswalker's static id.
 */
using Solmevio.UGUI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.UI;
using MTGPQ.Utilities;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class PlaneswalkerInfoView : MonoBehaviour
    {        
        [SerializeField]
        private MainMenuEventDispatcher _mainMenuEventDispatcher = null;        
        
        [SerializeField]
        private Button _closeButton = null;        
        
        [SerializeField]
        private PlaneswalkerHeaderView _planeswalkerHeader = null;        
        
        [SerializeField]
        private UGUIPlaneswalkerAbilityView[] _planeswalkerAbilities = null;

        [Header("Mana Stats")]
        [SerializeField]
        private Text _redModifier = null;

        [SerializeField]
        private Text _blackModifier = null;

        [SerializeField]
        private Text _greenModifier = null;

        [SerializeField]
        private Text _whiteModifier = null;

        [SerializeField]
        private Text _blueModifier = null;

        [SerializeField]
        private Text _loyaltyModifier = null;
        
        [Header("Purchase")]
        [SerializeField]
        private Button _buyButton = null;        
        
        [SerializeField]
        private TextMeshProUGUI _currencyPrice = null;        
        
        [SerializeField]
        private Image _currencyImage = null;
        
        private Planeswalker _planeswalker = null;
        /// <summary>
        /// Top bar visibility captured by ShowTopBar just before it changes the bar; OnDisable
        /// passes it back to restore the bar.
        /// </summary>
        private bool _topBarWasVisible = false;

        public void Setup(Planeswalker planeswalker)
        {
            _planeswalker = planeswalker;

            ShowTopBar(false);            

            _planeswalkerHeader.Setup(planeswalker, null);
            SetupAbilities(planeswalker);
            SetManaStats(planeswalker);

            if (_buyButton != null)
            {
                _buyButton.gameObject.SetActive(false);
                // Listeners are cleared before OnBuyPressed is added, so calling Setup again for
                // another planeswalker does not stack several handlers on the button.
                _buyButton.onClick.RemoveAllListeners();
                _buyButton.onClick.AddListener(OnBuyPressed);

                bool show = !planeswalker.Owned && planeswalker.IsAvailableInStore;
                if (show)
                {
                    // The button stays hidden until the product cache is available; the price and
                    // button are only set up inside this callback, where GetProduct is expected to
                    // find the product.
                    ApplicationContextProxy.ApplicationContext.DataCache.AcquireCache(DataCache.Cache.PlaneswalkerProducts, () =>
                    {
                        var product = planeswalker.GetProduct();
                        this.SetPrice(product.SoftCurrencyPrice, product.HardCurrencyPrice, product.EliteCurrencyPrice);
                        _buyButton.gameObject.SetActive(true);
                    });
                }
            }

            _closeButton.gameObject.SetActive(true);
        }

        private void OnDisable()
        {
            ShowTopBar(_topBarWasVisible);
        }

        private void SetManaStats(Planeswalker planeswalker)
        {
            SetMana(_redModifier, planeswalker.MatchBonusPool.Red);
            SetMana(_blackModifier, planeswalker.MatchBonusPool.Black);
            SetMana(_greenModifier, planeswalker.MatchBonusPool.Green);
            SetMana(_whiteModifier, planeswalker.MatchBonusPool.White);
            SetMana(_blueModifier, planeswalker.MatchBonusPool.Blue);
            SetMana(_loyaltyModifier, planeswalker.MatchBonusPool.Loyalty);
        }

        private void SetMana(Text mana, int count)
        {
            // For example, 2 shows "+2", -1 shows "-1" and 0 leaves the label empty.
            if (count > 0)
            {
                mana.text = "+" + count;
            }
            else if (count < 0)
            {
                mana.text = count.ToString();
            }
            else
            {
                mana.text = string.Empty;
            }
        }

        private void SetupAbilities(Planeswalker planeswalker)
        {
            List<List<PlaneswalkerAbilityData>> unlockedAbilities = planeswalker.GetCurrentAbilites();
            List<PlaneswalkerAbilityData> lockedAbilities = GameUtility.GetFirstRankAbilityData(planeswalker);
            
            // Slots below the unlocked count get the first entry of that slot's unlocked list and
            // are marked unlocked, while the rest use first-rank data marked locked. With three
            // slots and two unlocked lists, slots 0 and 1 are unlocked and slot 2 shows
            // lockedAbilities[2], so that list must be at least as long as the slot array.
            for (int i = 0; i < _planeswalkerAbilities.Length; ++i)
            {
                if (i < unlockedAbilities.Count)
                {
                    _planeswalkerAbilities[i].Setup(planeswalker, unlockedAbilities[i][0], false);
                }
                else
                {
                    _planeswalkerAbilities[i].Setup(planeswalker, lockedAbilities[i], true);
                }
            }
        }

        public void OnClose()
        {
            // Deactivating the object triggers OnDisable, which restores the top bar.
            gameObject.SetActive(false);
        }

        private void ShowTopBar(bool visible)
        {
            // When no MainMenuContext is in the scene nothing changes, including the recorded
            // visibility.
            MainMenuContext menuContext = GameObject.FindObjectOfType<MainMenuContext>();
            if (menuContext != null)
            {
                _topBarWasVisible = menuContext.TopBarVisible;
                if (visible)
                {
                    menuContext.ShowTopBarWithTween();
                }
                else
                {
                    menuContext.HideTopBarWithTween();
                }
            }
        }
        
        private void OnBuyPressed()
        {
            var product = _planeswalker.GetProduct();
            // A nonzero hard price that the user's hard balance cannot cover sends them to the
            // hard-currency store instead of buying.
            if (product.HardCurrencyPrice > 0 && 
                ApplicationContextProxy.UserProfile.Currency.Hard < product.HardCurrencyPrice)
            {
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.HardCurrencyStore);
                return;
            }
            
            // The lock is keyed by name, so it is taken only if it is not already held under that
            // key.
            if (!UGUIUtility.IsInputLocked("Buy Planeswalker"))
            {
                UGUIUtility.InputLock("Buy Planeswalker");
            }
            // The parameter is set before the event is triggered so the static id is in place when
            // the event fires.
            _mainMenuEventDispatcher.Parameter = _planeswalker.StaticId;
            _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.UpgradeVaultPlaneswalker);
        }
        
        public void SetPrice(int softCurrency, int hardCurrency, int eliteCurrency)
        {
            // Elite takes priority over soft, then hard: soft 500, hard 20, elite 0 shows the soft
            // icon with "500", and all zero shows the hard icon with "0".
            if (eliteCurrency > 0)
            {
                _currencyImage.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Elite);
                _currencyPrice.text = string.Format("{0}", eliteCurrency);
            }
            else if (softCurrency > 0)
            {
                _currencyImage.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Soft);
                _currencyPrice.text = string.Format("{0}", softCurrency);
            }
            else
            {
                _currencyImage.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Hard);
                _currencyPrice.text = string.Format("{0}", hardCurrency);
            }
        }
    }
}
