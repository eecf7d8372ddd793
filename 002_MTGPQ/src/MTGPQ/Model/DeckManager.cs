using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// The deck rules: a deck holds at most Constants.kMaxCardsInDeck cards, no more creatures, spells and supports
	/// than its planeswalker can take, and only cards of the planeswalker's colours (or colourless)
	/// </summary>
	public class DeckManager
	{
		// Whether a card can go into a deck being built
		public enum CardValidity
		{
			Valid,
			DeckFull,
			CreaturesFull,
			SpellsFull,
			SupportsFull,
			CopiesAtMax
		}

		// Whether a deck can be played, or the first rule it breaks
		public enum DeckValidity
		{
			Valid,
			CardNumber,
			OverCreatures,
			OverSpells,
			OverSupports,
			InvalidColor
		}

		private static DeckManager _instance;

		public static DeckManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DeckManager();
				}
				return _instance;
			}
		}

		public static DeckValidity GetDeckValidity(List<CollectionCard> cards, Planeswalker planeswalker)
		{
			if (cards.Count == 0 || cards.Count > Constants.kMaxCardsInDeck)
			{
				return DeckValidity.CardNumber;
			}
			if (CountCards(cards, FilterUtilities.CreatureCategoryTypes) > planeswalker.CreaturesMax)
			{
				return DeckValidity.OverCreatures;
			}
			if (CountCards(cards, FilterUtilities.SpellCategoryTypes) > planeswalker.SpellsMax)
			{
				return DeckValidity.OverSpells;
			}
			if (CountCards(cards, FilterUtilities.SupportCategoryTypes) > planeswalker.SupportsMax)
			{
				return DeckValidity.OverSupports;
			}
			if (cards.Exists(c => !IsColorAllowed(c, planeswalker)))
			{
				return DeckValidity.InvalidColor;
			}
			return DeckValidity.Valid;
		}

		// The cards of one of the kinds named (a card of several types counts once)
		private static int CountCards(List<CollectionCard> cards, List<CardType> types)
		{
			return cards.FindAll(c => c.Data.Types.Exists(types.Contains)).Count;
		}

		// Each colour of the card's cost is one of the planeswalker's colours
		private static bool IsColorAllowed(CollectionCard card, Planeswalker planeswalker)
		{
			foreach (ManaColor color in Mana.BasicColors)
			{
				if (Mana.GetManaAmount(card.ManaData, color) > 0 && Mana.GetManaAmount(planeswalker.ManaModifier, color) == 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
