using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

// The planeswalker decks screen's filters: the decks its view's toggles choose, sorted as its view orders them
public class PwDeckFilterController : BaseFilterController<UGUIPwDeckFilterView>
{
	public DeckFilter GetCurrentFilter()
	{
		return new DeckFilter
		{
			Colors = GetColors(View.manaWhite, View.manaBlue, View.manaBlack, View.manaRed, View.manaGreen, View.manaColorless),
			Theme = View.isTheme.isOn,
			Custom = View.isCustom.isOn,
			Complete = View.isComplete.isOn,
			Incomplete = View.isIncomplete.isOn,
			Search = View.SearchInputField.text,
		};
	}

	// By name (A to Z, or Z to A), or the completed decks first
	public void ApplySorting(List<Deck> decks)
	{
		if (View.orderZA.isOn)
		{
			decks.Sort((a, b) => string.CompareOrdinal(b.LocalizedName, a.LocalizedName));
		}
		else if (View.orderCompleted.isOn)
		{
			decks.Sort((a, b) => b.IsCompleted.CompareTo(a.IsCompleted));
		}
		else
		{
			decks.Sort((a, b) => string.CompareOrdinal(a.LocalizedName, b.LocalizedName));
		}
	}
}
