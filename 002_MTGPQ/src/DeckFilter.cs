using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

// The decks a deck list shows: of the planeswalker colours chosen (none: any), of the kinds chosen (theme, custom; none: both),
// complete or not (none: both), whose name holds the text searched
public class DeckFilter
{
	public ManaData Colors { get; set; }
	public bool Theme { get; set; }
	public bool Custom { get; set; }
	public bool Complete { get; set; }
	public bool Incomplete { get; set; }
	public string Search { get; set; }

	public void Apply(ref List<Deck> decks)
	{
		decks = decks.FindAll(Keeps);
	}

	private bool Keeps(Deck deck)
	{
		if (Theme != Custom && deck.IsThemeDeck != Theme)
		{
			return false;
		}
		if (Complete != Incomplete && deck.IsCompleted != Complete)
		{
			return false;
		}
		if (!string.IsNullOrEmpty(Search) && (deck.LocalizedName == null || !deck.LocalizedName.ToLower().Contains(Search.ToLower())))
		{
			return false;
		}
		bool anyColor = false;
		bool hasColor = false;
		Planeswalker planeswalker = deck.GetPlaneswalker();
		foreach (ManaColor color in Mana.BasicColors)
		{
			if (Mana.GetManaAmount(Colors, color) > 0)
			{
				anyColor = true;
				hasColor |= planeswalker != null && Mana.GetManaAmount(planeswalker.ManaModifier, color) > 0;
			}
		}
		return !anyColor || hasColor;
	}
}
