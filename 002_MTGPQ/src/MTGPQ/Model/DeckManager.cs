using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine.Events;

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
			// The deck being edited on the deck building screen: its cards added, removed, cleared and saved, and the events the screen listens to

		public UnityEvent<CollectionCard> OnCardAddedToDeck = new UnityEvent<CollectionCard>();
		public UnityEvent<CollectionCard> OnCardRemovedFromDeck = new UnityEvent<CollectionCard>();
		public UnityEvent<List<CollectionCard>, CollectionCard, CardValidity> OnCardNeedToReplace = new UnityEvent<List<CollectionCard>, CollectionCard, CardValidity>();
		public UnityEvent<bool> OnDeckSaved = new UnityEvent<bool>();
		public UnityEvent OnDeckCleared = new UnityEvent();

		// The planeswalker's deck the screen edits: its first owned deck, as the player's current deck
		private static Deck GetEditedDeck(Planeswalker planeswalker)
		{
			List<Deck> decks = planeswalker.GetAllDecks(true);
			return decks.Count > 0 ? decks[0] : null;
		}

		// The cards of one of the kinds named, but the one left aside
		public int GetCardCountByTypes(List<CollectionCard> cards, List<CardType> types, CollectionCard ignoredCard)
		{
			return cards.FindAll(c => c != ignoredCard && c.Data.Types.Exists(types.Contains)).Count;
		}

		public bool IsCardPartOfDeck(CollectionCard card, List<CollectionCard> deckCards)
		{
			return deckCards.Exists(c => c.StaticId == card.StaticId);
		}

		// Whether the card can go into the deck: one copy of a card, at most kMaxCardsInDeck cards, and no more of its kind than the planeswalker takes
		public CardValidity GetCardValidity(CollectionCard card, List<CollectionCard> deckCards, Planeswalker planeswalker)
		{
			if (IsCardPartOfDeck(card, deckCards))
			{
				return CardValidity.CopiesAtMax;
			}
			if (deckCards.Count >= Constants.kMaxCardsInDeck)
			{
				return CardValidity.DeckFull;
			}
			if (card.Data.Types.Exists(FilterUtilities.CreatureCategoryTypes.Contains) && GetCardCountByTypes(deckCards, FilterUtilities.CreatureCategoryTypes, null) >= planeswalker.CreaturesMax)
			{
				return CardValidity.CreaturesFull;
			}
			if (card.Data.Types.Exists(FilterUtilities.SpellCategoryTypes.Contains) && GetCardCountByTypes(deckCards, FilterUtilities.SpellCategoryTypes, null) >= planeswalker.SpellsMax)
			{
				return CardValidity.SpellsFull;
			}
			if (card.Data.Types.Exists(FilterUtilities.SupportCategoryTypes.Contains) && GetCardCountByTypes(deckCards, FilterUtilities.SupportCategoryTypes, null) >= planeswalker.SupportsMax)
			{
				return CardValidity.SupportsFull;
			}
			return CardValidity.Valid;
		}

		// Adds the card to the planeswalker's deck; checked first, a card that doesn't fit asks for a card of the deck to replace (the cards of its kind, or all when the deck is full)
		public IEnumerator DoAddCardToDeck(List<CollectionCard> deckCards, Planeswalker planeswalker, CollectionCard card, bool checkValidity, bool proposeReplacement, bool notify)
		{
			if (checkValidity)
			{
				CardValidity validity = GetCardValidity(card, deckCards, planeswalker);
				if (validity != CardValidity.Valid)
				{
					if (proposeReplacement && validity != CardValidity.CopiesAtMax)
					{
						OnCardNeedToReplace.Invoke(GetCandidates(validity, deckCards), card, validity);
					}
					yield break;
				}
			}
			IEnumerator<IServiceRequestStatus> request = ProfileService.AddCardToDeck(card.StaticId, GetEditedDeck(planeswalker));
			IServiceRequestStatus status = null;
			while (request.MoveNext())
			{
				status = request.Current;
				yield return null;
			}
			if (status.State == ServiceRequestStatusState.Success && notify)
			{
				OnCardAddedToDeck.Invoke(card);
			}
		}

		public IEnumerator DoRemoveCardFromDeck(Planeswalker planeswalker, CollectionCard card, bool notify)
		{
			IEnumerator<IServiceRequestStatus> request = ProfileService.RemoveCardFromDeck(card.StaticId, GetEditedDeck(planeswalker));
			IServiceRequestStatus status = null;
			while (request.MoveNext())
			{
				status = request.Current;
				yield return null;
			}
			if (status.State == ServiceRequestStatusState.Success && notify)
			{
				OnCardRemovedFromDeck.Invoke(card);
			}
		}

		public IEnumerator DoClearDeck(List<CollectionCard> deckCards, Planeswalker planeswalker)
		{
			IEnumerator<IServiceRequestStatus> request = ProfileService.ClearDeck(GetEditedDeck(planeswalker));
			while (request.MoveNext())
			{
				yield return null;
			}
			OnDeckCleared.Invoke();
		}

		// Saves the planeswalker's deck to the server once the cards shown make a valid deck; OnDeckSaved tells whether it was
		public IEnumerator DoSaveDeck(List<CollectionCard> deckCards, Planeswalker planeswalker)
		{
			if (GetDeckValidity(deckCards, planeswalker) != DeckValidity.Valid)
			{
				OnDeckSaved.Invoke(false);
				yield break;
			}
			IEnumerator<IServiceRequestStatus> request = ProfileService.SaveDeck(planeswalker, GetEditedDeck(planeswalker));
			IServiceRequestStatus status = null;
			while (request.MoveNext())
			{
				status = request.Current;
				yield return null;
			}
			OnDeckSaved.Invoke(status.State == ServiceRequestStatusState.Success);
		}

		// The cards of the deck a card that doesn't fit can take the place of: those of its kind when the planeswalker takes no more of them, else all
		private static List<CollectionCard> GetCandidates(CardValidity validity, List<CollectionCard> deckCards)
		{
			List<CardType> kind = validity == CardValidity.CreaturesFull ? FilterUtilities.CreatureCategoryTypes : validity == CardValidity.SpellsFull ? FilterUtilities.SpellCategoryTypes : validity == CardValidity.SupportsFull ? FilterUtilities.SupportCategoryTypes : null;
			return kind == null ? new List<CollectionCard>(deckCards) : deckCards.FindAll(c => c.Data.Types.Exists(kind.Contains));
		}

		// Quick replace: the cards of the deck the chosen card can take the place of
		public List<CollectionCard> GetReplacementCandidates(CollectionCard card, List<CollectionCard> deckCards, Planeswalker planeswalker)
		{
			List<CollectionCard> candidates = GetCandidates(GetCardValidity(card, deckCards, planeswalker), deckCards);
			candidates.RemoveAll(c => c.StaticId == card.StaticId);
			return candidates;
		}

		// Auto fill: the deck filled up to kMaxCardsInDeck with the player's cards it can take, the rarest first, each added as a card added by hand
		public UnityEvent OnDeckAutoFilled = new UnityEvent();

		public IEnumerator DoAutoFill(List<CollectionCard> deckCards, List<CollectionCard> collectionCards, Planeswalker planeswalker)
		{
			List<CollectionCard> deck = new List<CollectionCard>(deckCards);
			foreach (CollectionCard card in GetPropositionCandidates(deckCards, collectionCards, planeswalker, true))
			{
				if (GetCardValidity(card, deck, planeswalker) != CardValidity.Valid)
				{
					continue;
				}
				IEnumerator<IServiceRequestStatus> request = ProfileService.AddCardToDeck(card.StaticId, GetEditedDeck(planeswalker));
				while (request.MoveNext())
				{
					yield return null;
				}
				deck.Add(card);
			}
			OnDeckAutoFilled.Invoke();
		}

		// The cards the deck doesn't hold and the planeswalker can play (of its colours), the rarest first; isLimited: only those the player owns
		public List<CollectionCard> GetPropositionCandidates(List<CollectionCard> deckCards, List<CollectionCard> collectionCards, Planeswalker planeswalker, bool isLimited)
		{
			List<CollectionCard> candidates = collectionCards.FindAll(c => (!isLimited || c.Owned) && !IsCardPartOfDeck(c, deckCards) && IsColorAllowed(c, planeswalker));
			candidates.Sort((a, b) => b.Data.Rarity.CompareTo(a.Data.Rarity));
			return candidates;
		}
	}
}
