using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine.UI;

// The deck building screen's collection filters: the cards of the colours, kinds and name its view chooses, sorted by name;
// only the colours of the deck's planeswalker can be chosen
public class DeckBuildingFilterController : BaseFilterController<UGUIDeckBuildingFilterView>
{
	public DeckBuildingEventDispatcher EventDispatcher { get; set; }

	public CollectionCardFilter GetCurrentFilter()
	{
		var filter = new CollectionCardFilter
		{
			Colors = GetColors(View.manaWhite, View.manaBlue, View.manaBlack, View.manaRed, View.manaGreen, View.manaColorless),
			Search = View.SearchInputField.text,
		};
		if (View.creatures.isOn)
		{
			filter.CardTypes.AddRange(FilterUtilities.CreatureCategoryTypes);
		}
		if (View.spells.isOn)
		{
			filter.CardTypes.AddRange(FilterUtilities.SpellCategoryTypes);
		}
		if (View.supports.isOn)
		{
			filter.CardTypes.AddRange(FilterUtilities.SupportCategoryTypes);
		}
		return filter;
	}

	// The colour toggles of the colours given can be chosen; the others are turned off
	public void ActivateColorFilter(ManaData colors)
	{
		ActivateColor(View.manaWhite, colors.White);
		ActivateColor(View.manaBlue, colors.Blue);
		ActivateColor(View.manaBlack, colors.Black);
		ActivateColor(View.manaRed, colors.Red);
		ActivateColor(View.manaGreen, colors.Green);
		ActivateColor(View.manaColorless, colors.Colorless);
	}

	private static void ActivateColor(Toggle toggle, int amount)
	{
		toggle.interactable = amount > 0;
		if (amount <= 0)
		{
			toggle.isOn = false;
		}
	}

	// By name, A to Z or Z to A
	public void ApplySorting(List<CollectionCard> cards)
	{
		if (View.orderZA.isOn)
		{
			cards.Sort((a, b) => string.CompareOrdinal(DescriptionGenerator.GetTitleLocalized(b.Data), DescriptionGenerator.GetTitleLocalized(a.Data)));
		}
		else
		{
			cards.Sort((a, b) => string.CompareOrdinal(DescriptionGenerator.GetTitleLocalized(a.Data), DescriptionGenerator.GetTitleLocalized(b.Data)));
		}
	}

	// Every filter turned off (with bValue), then the screen shows its cards again
	public void OnClearFilters(bool bValue)
	{
		if (bValue)
		{
			View.manaWhite.isOn = false;
			View.manaBlue.isOn = false;
			View.manaBlack.isOn = false;
			View.manaRed.isOn = false;
			View.manaGreen.isOn = false;
			View.manaColorless.isOn = false;
			View.creatures.isOn = false;
			View.spells.isOn = false;
			View.supports.isOn = false;
			View.SearchInputField.text = string.Empty;
		}
		EventDispatcher.OnFilterValueChangedEvent.Invoke();
	}
}
