/*
 * Displays the salvage screen's current choice of format, rarity, color, duplicate rule, card
 * count, price and discount. It keeps no selection of its own; each value arrives through a public
 * Set method, which switches the matching child objects and texts. Awake builds lookup tables from
 * mana colors and rarities to their indicator objects, fills in the VIP unlock text and subscribes
 * to the no-duplicates toggle. The toggle's state together with IsViewActive decides whether the
 * no-duplicates effects show. The purchase blocker and the VIP banner are updated through their
 * own calls, based on rarity and count.
 */
using System.Collections.Generic;
using Lorrorio.Core.Extensions;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.UI;
using Lorrorio.Localization;
using TMPro;

public class SalvageView : MonoBehaviour
{
    [SerializeField] private FontSettingFactory _fontSettingFactory;

    [Header("Currencies"), SerializeField]
    private Button m_pBuyButton;    

    [SerializeField]
    private TextMeshProUGUI _boosterCost;
    [SerializeField]
    private TextMeshProUGUI m_textBoosterCostOriginal;

    [SerializeField]
    private Image _boosterCostIcon;

    [SerializeField]
    private Image _boosterCostGradient;

    [Header("Discounts"), SerializeField]
    private GameObject m_pDiscountContent;
    [SerializeField]
    private TextMeshProUGUI m_textDiscountPercentage;

    [Header("Format/Series"), SerializeField]
    private TextMeshProUGUI _formatSeriesText;
    [SerializeField] RawImage m_imageRepresentation;

    [Header("Rarity"), SerializeField]
    private Animator _rarityAnimator;
    [SerializeField]
    private GameObject _rarityObject;
    [SerializeField]
    private TextMeshProUGUI _rarityText;
    [SerializeField]
    private RawImage _boosterBg;

    [Header("No Duplicates"), SerializeField]
    private Toggle _noDuplicatesButton;
    [SerializeField]
    private GameObject[] _noDuplicatesEffects;
    [SerializeField]
    private TextMeshProUGUI _uniqueCountText;
    [SerializeField]
    private TextMeshProUGUI _boosterCountText;

    [Header("Rarity"), SerializeField]
    private GameObject m_pCommon;
    [SerializeField]
    private GameObject m_pUncommon;    
    [SerializeField]
    private GameObject m_pRare;
    [SerializeField]
    private GameObject m_pMythic;
    [SerializeField]
    private GameObject m_pMasterpiece;

    [Header("Colors"), SerializeField]
    private GameObject _anyColor;
    [SerializeField]
    private GameObject _whiteColor;
    [SerializeField]
    private GameObject _blueColor;
    [SerializeField]
    private GameObject _blackColor;
    [SerializeField]
    private GameObject _redColor;
    [SerializeField]
    private GameObject _greenColor;
    [SerializeField]
    private GameObject _colorlessColor;

    [Header("Carousels"), SerializeField]
    private UISelectionList _formatSelection;
    [SerializeField]
    private UISelectionList _raritySelection;
    [SerializeField]
    private UISelectionList _colorSelection;

    [Header("No Duplicates"), SerializeField]
    private TextMeshProUGUI _noDupesText;
    [SerializeField]
    private Color _noDupesOffColor;
    [SerializeField]
    private Color _noDupesOnColor;

    [Header("Advanced Poups"), SerializeField]
    private SalvagePopup _advancedPopup;

    [Header("Footer"), SerializeField]
    private Button _randomizeButton;
    [SerializeField]
    private Button _infoButton;

    [SerializeField]
    private GameObject _purchaseBlocker;

    [Header("VIP"), SerializeField]
    private GameObject _vipBanner;
    [SerializeField]
    private TextMeshProUGUI _vipTextOnly;

    /// <summary>
    /// Built in Awake, and every ManaColor passed to SetColor must be a key here.
    /// </summary>
    private Dictionary<ManaColor, GameObject> _colorMapping;
    /// <summary>
    /// Built in Awake. SetRarity walks this table, so a rarity with no entry just hides every
    /// indicator.
    /// </summary>
    private Dictionary<Rarity, GameObject> m_dRarityMapping;
    /// <summary>
    /// Starts true and feeds the no-duplicates effect check together with the toggle.
    /// </summary>
    private bool _isViewActive = true;

    public Toggle NoDuplicatesButton
    {
        get { return _noDuplicatesButton; }
    }

    public bool IsViewActive
    {
        get { return _isViewActive; }
        // Hiding the view also hides the rarity display and turns off the no-duplicates effects
        // even while the toggle is on, and showing the view restores them from the toggle.
        set 
        {
            _isViewActive = value;
            _rarityObject.SetActive(value);
            UpdateDuplicatesEffect();
        }
    }

    public UISelectionList FormatSelection
    {
        get { return _formatSelection; }
    }

    public UISelectionList RaritySelection
    {
        get { return _raritySelection; }
    }

    public UISelectionList ColorSelection
    {
        get { return _colorSelection; }
    }

    public SalvagePopup AdvancedPopup
    {
        get { return _advancedPopup; }
    }

    public Button InfoButton
    {
        get { return _infoButton; }
    }

    void Awake()
    {
        // Subscribing here and removing the listener in OnDestroy keeps the effects in step with
        // the toggle, whether a change comes from the user or from SetAllowDuplicates.
        _noDuplicatesButton.onValueChanged.AddListener(OnDuplicatesOptionChanged);

        _colorMapping = new Dictionary<ManaColor, GameObject> 
        {
            { ManaColor.None, _anyColor },
            { ManaColor.White, _whiteColor },
            { ManaColor.Blue, _blueColor },
            { ManaColor.Black, _blackColor },
            { ManaColor.Red, _redColor },
            { ManaColor.Green, _greenColor },
            { ManaColor.Colorless, _colorlessColor }
        };

        m_dRarityMapping = new Dictionary<Rarity, GameObject>
        {
            { Rarity.Common, m_pCommon },
            { Rarity.Uncommon, m_pUncommon },
            { Rarity.Rare, m_pRare },
            { Rarity.Mythic, m_pMythic },
            { Rarity.Masterpiece, m_pMasterpiece}
        };

        // Gets the VIP level at which masterpiece crafting unlocks and formats it into the
        // localized text; a level of 3 fills the {0} slot with 3.
        int MasterpieceCraftingPermissionLevel = MTGPQ.Model.Vip.GetPermissionAvailable(VipPermissionType.MasterPieceCrafting);

        _vipTextOnly.text = string.Format(Localization.GetString("Subscription_Masterpiece_Crafting_Unlock"), MasterpieceCraftingPermissionLevel);
    }

    void OnDestroy()
    {
        _noDuplicatesButton.onValueChanged.RemoveListener(OnDuplicatesOptionChanged);
    }

    public void DisableBuyButton()
    {
        m_pBuyButton.interactable = false;
    }

    public void SetBoosterCost(int cost, CurrencyType currency)
    {        
        // Setting a cost re-enables the buy button that DisableBuyButton turned off.
        m_pBuyButton.interactable = true;

        _boosterCost.text = cost.ToString();
        _boosterCostIcon.sprite = IconFactory.Instance.GetCurrencyIcon(currency);
        _boosterCostGradient.color = IconFactory.Instance.GetCurrencyColor(currency);
    }

    public void SetFormat(FormatType format)
    {        
        // A format with no font setting leaves the current text and image unchanged.
        FontSettingFactory.FontSetting outFont = _fontSettingFactory.GetSettingsForFormat(format);
        if (outFont != null)
            outFont.Apply(_formatSeriesText, m_imageRepresentation);
    }
    
    public void SetDiscountValues(float fPercentage, int iOriginalPrice)
    {
        // Any percentage above zero shows the discount block, percentage and original price, and
        // zero or below hides all three. Each part is skipped if it is unassigned.
        bool bDisplayDiscounts = fPercentage > 0;

        if (m_pDiscountContent != null)
        {
            m_pDiscountContent.SetActive(bDisplayDiscounts);
        }

        if (m_textDiscountPercentage != null)
        {
            m_textDiscountPercentage.gameObject.SetActive(bDisplayDiscounts);

            if (bDisplayDiscounts)
            {
                // The "0%" format multiplies by 100 and rounds, so 0.25 shows as "-25%".
                m_textDiscountPercentage.text = string.Format("-{0}", fPercentage.ToString("0%"));
            }
        }     

        if (m_textBoosterCostOriginal != null)
        {
            m_textBoosterCostOriginal.gameObject.SetActive(bDisplayDiscounts);

            if (bDisplayDiscounts)
            {
                m_textBoosterCostOriginal.text = string.Format("{0}", iOriginalPrice);
            }
        }
    }

    public void SetSeries(SeriesType series)
    {
        
    }

    public void SetRarity(Rarity rarity)
    {
        // Builds the localization key from the enum name, so Rarity.Rare looks up
        // "Card_Rarity_Rare".
        _rarityText.text = Localization.GetString("Card_Rarity_" + rarity);

        Color color = IconFactory.Instance.GetRarityColor(rarity);
        _rarityText.color = color;
        _boosterBg.color = color;

        // The animator gets the rarity's numeric enum value as a float parameter, and the Play
        // trigger then restarts the animation.
        int index = (int)rarity;
        _rarityAnimator.SetFloat("Rarity", index);
        _rarityAnimator.SetTrigger("Play");

        // Only the object for the chosen rarity is shown and the rest are hidden. Unassigned
        // entries are skipped.
        foreach(KeyValuePair<Rarity, GameObject> pair in m_dRarityMapping)
        {
            if (pair.Value != null)
            {
                bool bEnable = rarity == pair.Key;
                pair.Value.SetActive(bEnable);
            }
        }
    }

    public void SetColor(ManaColor color)
    {
        // Turns every color indicator off before enabling the chosen one. A color missing from the
        // table throws KeyNotFoundException after all indicators are already off.
        foreach (var pair in _colorMapping)
        {
            pair.Value.SetActive(false);
        }
        _colorMapping[color].SetActive(true);
    }

    public void SetAllowDuplicates(bool allowDuplicates)
    {
        // The toggle holds the inverse of allowDuplicates. Setting isOn to a different value fires
        // onValueChanged, which refreshes the effects through OnDuplicatesOptionChanged.
        _noDuplicatesButton.isOn = !allowDuplicates;
        _noDupesText.color = allowDuplicates ? _noDupesOffColor : _noDupesOnColor;
    }

    private void OnDuplicatesOptionChanged(bool isOn)
    {
        UpdateDuplicatesEffect();
    }

    public void SetCount(int count)
    {        
        // A count of zero or below shows the all-cards text instead of a unique count. The booster
        // count text is formatted with the count in both branches.
        if(count <= 0)
        {
            _uniqueCountText.text = Localization.GetString("Salvage_Allcards");

            _boosterCountText.text = string.Format(Localization.GetString("Crafting_BoosterCount"), count);
        }
        else
        {
            _uniqueCountText.text = string.Format(Localization.GetString("Crafting_Result"), count);

            _boosterCountText.text = string.Format(Localization.GetString("Crafting_BoosterCount"), count);
        }
    }

    public void UpdateBlocker(Rarity pRarity, int pCount)
    {
        bool isMasterpiece = pRarity == Rarity.Masterpiece;
        bool showBlocker = false;

        // Purchase is blocked when the count is zero or less. With a positive count, only
        // masterpiece rarity can be blocked, and only when the profile's VIP lacks masterpiece
        // crafting permission; Masterpiece with count 5 and no permission shows the blocker.
        if(pCount <= 0)
        {
            showBlocker = true;
        }
        else if (isMasterpiece)
        {
            showBlocker = !ApplicationContextProxy.UserProfile.Vip.HasPermission(VipPermissionType.MasterPieceCrafting);
        }

        _purchaseBlocker.SetActive(showBlocker);
    }

    public void SetVIPBanner(Rarity pRarity)
    {
        // The banner depends only on whether the rarity is masterpiece, not on whether the
        // permission is held.
        _vipBanner.SetActive(pRarity == Rarity.Masterpiece);
    }

    private void UpdateDuplicatesEffect()
    {
        // Effects show only while the toggle is on and the view is active.
        _noDuplicatesEffects.SetAllActive(_noDuplicatesButton.isOn && _isViewActive);
    }

    public void SetFooterButtonsInteractable(bool interactable)
    {
        _randomizeButton.interactable = interactable;
        _infoButton.interactable = interactable;
    }
}
