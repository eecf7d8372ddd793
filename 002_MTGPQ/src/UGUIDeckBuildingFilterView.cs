// Plain stand-in of a view: the deck building screen's collection filters (no prefab/art/scene); it holds the toggles and the search field its controller reads.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UGUIDeckBuildingFilterView : MonoBehaviour
{
	[Header("Mana Filters")]
	public Toggle manaWhite;
	public Toggle manaBlue;
	public Toggle manaBlack;
	public Toggle manaRed;
	public Toggle manaGreen;
	public Toggle manaColorless;

	[Header("Type Filters")]
	public Toggle creatures;
	public Toggle spells;
	public Toggle supports;

	[Header("Ordering")]
	public Toggle orderAZ;
	public Toggle orderZA;

	[Header("Search")]
	public TMP_InputField SearchInputField;
}
