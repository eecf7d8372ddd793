/*
 * Holds references to the avatar filter panel's controls, grouped by header for the inspector.
 * AvatarFilterController reads and toggles these fields and attaches its listeners to them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UGUIAvatarFilterView : UGUIZonesFilterView
{
	/// <summary>
	/// Read by AllManaOff and reset by the clear and Initialize paths.
	/// </summary>
	[Header("Mana")]
	public GameObject ManaSection;
	public Toggle manaColorless;
	public Toggle manaWhite;
	public Toggle manaBlue;
	public Toggle manaBlack;
	public Toggle manaRed;
	public Toggle manaGreen;

	[Header("Status")]
	public GameObject StatusSection;
	public Toggle unlocked;
	public Toggle locked;

	[Header("Sets")]
	public GameObject SetsSection;
	/// <summary>
	/// Each set toggle is mapped to its SeriesType in Initialize, and hidden there when that series
	/// is inactive.
	/// </summary>
	public Toggle setOrigins;
	public Toggle setBFZ;
	public Toggle setGatewatch;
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
	public Toggle setDuelDecks_NissaVsEldrazi; //DDK
	public Toggle setGRN;
	public Toggle setHolidays;
	public Toggle setRNA;
	public Toggle setWAR;
	public Toggle setM20;
	public Toggle setELD;
	public Toggle setTHB;
	public Toggle setDVK;
	public Toggle setIKO;
	public Toggle setODY;
	public Toggle setTOR;
	public Toggle setM21;
	public Toggle setJUD;

	[Header("Order")]
	public ToggleGroup orderGroup;
	/// <summary>
	/// The controller stores the sort direction from whichever of these turns on.
	/// </summary>
	public Toggle orderAZ;
	public Toggle orderZA;

	[Header("Done / Cancel buttons")]
	public Button DoneButton;
	public Button CancelButton;

	[Header("Search input field")]
	public TMP_InputField SearchInputField;

	[Header("Clear filters")]
	public Toggle ClearFilters;
	public Button ClearFiltersButton;
}
