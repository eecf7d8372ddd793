using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

// A card out of an opened booster: the card built to show, the player's collection card, new to the
// collection or a duplicate converted into the set's salvaging currency
public class BoosterCard
{
	public Card Card { get; set; }
	public CollectionCard CollectionCard { get; set; }
	public bool IsNewCard { get; set; }
	public CurrencyType DuplicateCurrency { get; set; }
	public int DuplicateCurrencyAmount { get; set; }

	// The booster's recap page in the fullscreen carousel holds its cards here (none on a card's page)
	public List<BoosterCard> RecapData { get; set; }
}
