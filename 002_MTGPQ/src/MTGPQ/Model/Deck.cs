using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Deck
	{
		private Entity _entity;
		private DeckInfo _info;
		private Planeswalker _planeswalker;

		public Deck ( Entity entity, DeckInfo info)
		{
			_entity = entity;
			_info = info;
		}

		public DeckInfo Info
		{
			get
			{
				return _info;
			}
		}

		public string Id
		{
			get
			{
				return _info.Id;
			}
		}

		// The static ids of its cards
		public List<string> Cards
		{
			get
			{
				if (_info.Cards == null)
				{
					_info.Cards = new List<string>();
				}
				return _info.Cards;
			}
		}

		// The deck's planeswalker: the one it was given, else the player's planeswalker of the deck's planeswalker id
		public Planeswalker GetPlaneswalker()
		{
			if (_planeswalker == null)
			{
				_planeswalker = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkerByStaticId(_info.PlaneswalkerId, true, true);
			}
			return _planeswalker;
		}

		public void SetPlaneswalker(Planeswalker planeswalker)
		{
			_planeswalker = planeswalker;
		}

		// The cards the player wants in the deck and doesn't own yet
		public List<string> Wishlist
		{
			get
			{
				return _info.Wishlist;
			}
		}

		public bool IsCompleted
		{
			get
			{
				return _info.Completed;
			}
		}

		// Its name, a localization key for the game's decks
		public string LocalizedName
		{
			get
			{
				return Lorrorio.Localization.Localization.GetString(_info.Name);
			}
		}

		public bool IsEventDeck
		{
			get
			{
				return _info.IsEventDeck;
			}
		}

		public bool IsThemeDeck
		{
			get
			{
				return _info.IsThemeDeck;
			}
		}

		// An item of the player's inventory: it has its inventory id
		public bool Owned
		{
			get
			{
				return !string.IsNullOrEmpty(_info.Id);
			}
		}

		// A copy of the deck's inventory item, its card lists copied: a snapshot the deck's changes don't touch
		public DeckInfo GetInfoClone()
		{
			return new DeckInfo
			{
				Id = _info.Id,
				StaticId = _info.StaticId,
				Name = _info.Name,
				PlaneswalkerId = _info.PlaneswalkerId,
				Cards = _info.Cards != null ? new List<string>(_info.Cards) : null,
				Wishlist = _info.Wishlist != null ? new List<string>(_info.Wishlist) : null,
				IsThemeDeck = _info.IsThemeDeck,
				IsEventDeck = _info.IsEventDeck,
				Completed = _info.Completed,
				RewardClaimed = _info.RewardClaimed,
				SourceDeckId = _info.SourceDeckId,
			};
		}

		public void Clear()
		{
			if (_info.Cards != null)
			{
				_info.Cards.Clear();
			}
			if (_info.Wishlist != null)
			{
				_info.Wishlist.Clear();
			}
		}

		/// <summary>
		/// Whether the card is in the deck, or in its wishlist unless bIgnoreWishlist
		/// </summary>
		public bool ContainsCard(string cardId, bool bIgnoreWishlist)
		{
			if (_info.Cards != null && _info.Cards.Contains(cardId))
			{
				return true;
			}
			return !bIgnoreWishlist && _info.Wishlist != null && _info.Wishlist.Contains(cardId);
		}

		public void AddCard(string cardId)
		{
			if (_info.Cards == null)
			{
				_info.Cards = new List<string>();
			}
			_info.Cards.Add(cardId);
		}

		public bool RemoveCard(string cardId)
		{
			return _info.Cards != null && _info.Cards.Remove(cardId);
		}

		public void AddCardToWishlist(string cardId)
		{
			if (_info.Wishlist == null)
			{
				_info.Wishlist = new List<string>();
			}
			_info.Wishlist.Add(cardId);
		}

		public bool RemoveCardFromWishlist(string cardId)
		{
			return _info.Wishlist != null && _info.Wishlist.Remove(cardId);
		}

		// An event deck's source: the deck it was given, else the player's deck it was made from
		private Deck _sourceDeck;

		public Deck SourceDeck
		{
			get
			{
				if (_sourceDeck == null && !string.IsNullOrEmpty(_info.SourceDeckId))
				{
					_sourceDeck = ApplicationContextProxy.UserProfile.Collection.GetDeckByInventoryId(_info.SourceDeckId);
				}
				return _sourceDeck;
			}
		}

		public bool DeckHasSource
		{
			get { return SourceDeck != null; }
		}

		// The deck no longer follows its source: the source is another planeswalker's deck
		public bool IsSourceLinkBroken
		{
			get { return DeckHasSource && SourceDeck.Info.PlaneswalkerId != _info.PlaneswalkerId; }
		}

		public void OverrideSourceDeck(Deck sourceDeck)
		{
			_sourceDeck = sourceDeck;
		}

		// The deck follows its source again: its source's planeswalker
		public void RestoreSourceLink()
		{
			_info.PlaneswalkerId = SourceDeck.Info.PlaneswalkerId;
			_planeswalker = null;
		}

		// Its cards are not those of its source
		public bool GetModifiedFromSource()
		{
			List<string> cards = new List<string>(Cards);
			List<string> sourceCards = new List<string>(SourceDeck.Cards);
			cards.Sort();
			sourceCards.Sort();
			return string.Join(",", cards) != string.Join(",", sourceCards);
		}

		// A deck made up from static data (a static deck rule): neither in the player's inventory nor an event deck
		public bool IsFakeInfo
		{
			get { return string.IsNullOrEmpty(_info.Id) && !_info.IsEventDeck; }
		}

		// A VIP deck is shown to the players of a segment only; the game data's decks name no segment, so none is VIP and each meets its requirement
		public bool IsDeckVIP
		{
			get { return false; }
		}

		public bool SegmentRequirementMet
		{
			get { return !IsDeckVIP; }
		}
	}
}
