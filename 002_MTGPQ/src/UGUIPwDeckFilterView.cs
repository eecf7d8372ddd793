/*
 * Holds the inspector-wired controls of the deck filter panel as public fields. These are a
 * show-filters toggle with its tween group, cancel, done and clear buttons, a search field, and
 * toggle groups for mana colors, card sets, deck kinds and ordering. No logic runs here, and
 * nothing in this class makes the toggles within a group exclusive.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Lorrorio.Tween;
using UnityEngine.EventSystems;
using Lorrorio.Localization;

public class UGUIPwDeckFilterView : MonoBehaviour
{
    //Misc
    public Toggle ClearFilters;
    /// <summary>
    /// This color is only stored here; this class never applies it to any toggle.
    /// </summary>
    public Color SelectedColor;
    public Toggle CollectionToggle;

    [Header("Filters")]
    public Toggle ShowFiltersToggle;
    public TweenGroup ShowFiltersTween;
    public Button CancelButton;
    public Button DoneButton;
    public Button ClearFiltersButton;

    [Header("Search")]
    public TMP_InputField SearchInputField;

    [Header("Mana Filters")]
    public Toggle manaGreen;
    public Toggle manaRed;
    public Toggle manaBlack;
    public Toggle manaBlue;
    public Toggle manaWhite;
    /// <summary>
    /// Colorless sits beside the five colors as a sixth mana toggle.
    /// </summary>
    public Toggle manaColorless;

    [Header("Set Filters")]
    public Toggle setOrigins;
    public Toggle setBFZ;
    public Toggle setSOI;
    public Toggle setEMN;
    public Toggle setKLD;
    public Toggle setAER;
    public Toggle setAKH;
    public Toggle setHOU;
    public Toggle setXLN;
    public Toggle setRIX;
    public Toggle setDOM;
    public Toggle setM19;
    public Toggle setDuelDecks_NissaVsEldrazi;
    public Toggle setGRN;
    public Toggle setHolidays;
    public Toggle setRNA;
    public Toggle setWAR;
    public Toggle setM20;
    public Toggle setELD;
    public Toggle setTHB;
    public Toggle setDVK;
    public Toggle setIKO;
    public Toggle setM21;

    [Header("Deck Filters")]
    public Toggle isTheme;
    public Toggle isCustom;
    public Toggle isComplete;
    public Toggle isIncomplete;

    [Header("Ordering")]
    public Toggle orderAZ;
    public Toggle orderZA;
    public Toggle orderCompleted;
    public Toggle orderStore;
}
