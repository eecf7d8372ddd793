using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Model
{
	/// <summary>
	/// The player's collection: every card of the static data (owned when the inventory holds it), the owned
	/// planeswalkers with their decks; the inventory also keeps the favorite deck slots, claimable rewards and guild edit tokens.
	/// The models are rebuilt from the inventory (CollectionInfo) each time it changes.
	/// </summary>
	public class Collection
	{
		private CollectionInfo _info;
		private readonly Dictionary<string, CollectionCard> _cards = new Dictionary<string, CollectionCard>();
		private readonly List<Planeswalker> _planeswalkers = new List<Planeswalker>();
		private readonly List<Deck> _decks = new List<Deck>();
		private readonly List<string> _editGuildTokenIds = new List<string>();
		private readonly List<CardSet> _cardSets = new List<CardSet>();

		public void Rebuild(CollectionInfo info)
		{
			_info = info;
			BuildModels();
		}

		public CollectionCard GetCardByStaticId(string staticId)
		{
			CollectionCard card;
			_cards.TryGetValue(staticId, out card);
			return card;
		}

		/// <summary>
		/// The player owns an item of that static id: a card or a planeswalker
		/// </summary>
		public bool HasInventoryItemId(string staticId)
		{
			CollectionCard card = GetCardByStaticId(staticId);
			if (card != null && card.Owned)
			{
				return true;
			}
			return GetPlaneswalkers(true, true, true, true).Exists(p => p.StaticId == staticId);
		}

		public bool OwnsCardWithStaticId(string staticId)
		{
			CollectionCard card = GetCardByStaticId(staticId);
			return card != null && card.Owned;
		}

		// The player's cards by static id
		public Dictionary<string, CollectionCard> OwnedCardsMap
		{
			get
			{
				Dictionary<string, CollectionCard> owned = new Dictionary<string, CollectionCard>();
				foreach (KeyValuePair<string, CollectionCard> card in _cards)
				{
					if (card.Value.Owned)
					{
						owned.Add(card.Key, card.Value);
					}
				}
				return owned;
			}
		}

		// The inventory items of the player's cards
		public List<CardInfo> GetCards()
		{
			return _info.Cards;
		}

		public bool HasCardWithStaticId(string staticId)
		{
			return _info.Cards.Exists(c => c.StaticId == staticId);
		}

		public List<Deck> Decks
		{
			get
			{
				return _decks;
			}
		}

		// The player's favorite deck slots
		public List<FavoriteDeck> FavoriteDecks
		{
			get
			{
				return _info.FavoriteDecks.ConvertAll(info => new FavoriteDeck(info));
			}
		}

		public List<CardSet> GetAllCardSets()
		{
			return _cardSets;
		}

		public List<CollectionCard> AllCards
		{
			get
			{
				return new List<CollectionCard>(_cards.Values);
			}
		}

		// The player's planeswalkers; with bIncludeLocked also those of the static data the player doesn't own, locked.
		// The collection holds no hidden nor event planeswalker: those two flags add none. bOwnedOnly keeps the owned ones
		public List<Planeswalker> GetPlaneswalkers(bool bIncludeLocked, bool bIncludeHidden, bool bIncludeEvent, bool bOwnedOnly)
		{
			List<Planeswalker> planeswalkers = new List<Planeswalker>(_planeswalkers);
			if (bIncludeLocked && !bOwnedOnly)
			{
				foreach (Entity entity in ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlayablePlaneswalkers())
				{
					if (!_planeswalkers.Exists(p => p.StaticId == entity.Id))
					{
						planeswalkers.Add(new Planeswalker(entity, null, true));
					}
				}
			}
			return planeswalkers;
		}

		// Groups the cards into the card sets of the static data: each card learns its set
		public void UpdateCardsCardSet()
		{
			_cardSets.Clear();
			foreach (CardSetData data in ApplicationContextProxy.StaticDatabaseLocator.Get<ICardSetDatabase>().GetAllCardSets())
			{
				_cardSets.Add(new CardSet(data, this));
			}
		}

		public List<ClaimableRewardInfo> GetClaimableRewards()
		{
			return _info.ClaimableRewards;
		}

		public ClaimableRewardInfo GetClaimableRewardByProductId(string productId)
		{
			return _info.ClaimableRewards.Find(r => r.StaticId == productId);
		}

		public void RemoveClaimableReward(ClaimableRewardInfo info)
		{
			_info.ClaimableRewards.Remove(info);
		}

		// The planeswalker of that static id, among those GetPlaneswalkers gives with the flags
		public Planeswalker GetPlaneswalkerByStaticId(string staticId, bool bIncludeLocked, bool bIncludeHidden)
		{
			return GetPlaneswalkers(bIncludeLocked, bIncludeHidden, false, false).Find(p => p.StaticId == staticId);
		}

		public Planeswalker GetPlaneswalker(string id)
		{
			return _planeswalkers.Find(p => p.Id == id);
		}

		public Deck GetDeckByInventoryId(string inventoryId)
		{
			return _decks.Find(d => d.Id == inventoryId);
		}

		public void AddOrUpdateCardInfo(CardInfo info)
		{
			AddOrUpdate(_info.Cards, info, i => i.Id);
			BuildModels();
		}

		public void AddOrUpdateDeckInfo(DeckInfo info)
		{
			AddOrUpdate(_info.Decks, info, i => i.Id);
			BuildModels();
		}

		public void AddOrUpdateFavoriteDeckInfo(FavoriteDeckInfo info)
		{
			AddOrUpdate(_info.FavoriteDecks, info, i => i.Id);
		}

		public void AddOrUpdatePlaneswalkerInfo(PlaneswalkerInfo info)
		{
			AddOrUpdate(_info.Planeswalkers, info, i => i.Id);
			BuildModels();
		}

		public void AddOrUpdateClaimableRewardInfo(ClaimableRewardInfo info)
		{
			AddOrUpdate(_info.ClaimableRewards, info, i => i.Id);
		}

		public void AddOrUpdateEditGuildTokenInfo(string id)
		{
			if (!_editGuildTokenIds.Contains(id))
			{
				_editGuildTokenIds.Add(id);
			}
		}

		private static void AddOrUpdate<T>(List<T> infos, T info, Func<T, string> getId)
		{
			int index = infos.FindIndex(i => getId(i) == getId(info));
			if (index >= 0)
			{
				infos[index] = info;
			}
			else
			{
				infos.Add(info);
			}
		}

		private void BuildModels()
		{
			StaticDatabaseLocator databases = ApplicationContextProxy.StaticDatabaseLocator;
			ICardDatabase cardDatabase = databases.Get<ICardDatabase>();
			IPlaneswalkerDatabase planeswalkerDatabase = databases.Get<IPlaneswalkerDatabase>();
			IDeckDatabase deckDatabase = databases.Get<IDeckDatabase>();

			_cards.Clear();
			foreach (Entity entity in cardDatabase.GetCards())
			{
				_cards[entity.Id] = new CollectionCard(entity);
			}
			for (int i = 0; i < _info.Cards.Count; i++)
			{
				CardInfo cardInfo = _info.Cards[i];
				_cards[cardInfo.StaticId] = new CollectionCard(cardDatabase.GetCard(cardInfo.StaticId), cardInfo);
			}

			// A theme deck is a deck of the static data; a deck the player built has no static entity
			_decks.Clear();
			for (int i = 0; i < _info.Decks.Count; i++)
			{
				DeckInfo deckInfo = _info.Decks[i];
				Entity entity = deckInfo.IsThemeDeck ? deckDatabase.GetDeck(deckInfo.StaticId) : new Entity(Guid.NewGuid());
				_decks.Add(new Deck(entity, deckInfo));
			}

			_planeswalkers.Clear();
			for (int i = 0; i < _info.Planeswalkers.Count; i++)
			{
				PlaneswalkerInfo planeswalkerInfo = _info.Planeswalkers[i];
				Planeswalker planeswalker = new Planeswalker(planeswalkerDatabase.GetPlaneswalker(planeswalkerInfo.StaticId), planeswalkerInfo, false);
				AddDecks(planeswalkerInfo.ThemeDecks, planeswalker.ThemeDecks);
				AddDecks(planeswalkerInfo.CustomDecks, planeswalker.CustomDecks);
				_planeswalkers.Add(planeswalker);
			}
		}

		private void AddDecks(List<string> deckIds, List<Deck> decks)
		{
			if (deckIds == null)
			{
				return;
			}
			for (int i = 0; i < deckIds.Count; i++)
			{
				Deck deck = GetDeckByInventoryId(deckIds[i]);
				if (deck != null)
				{
					decks.Add(deck);
				}
			}
		}

		// A card the player owns and hasn't looked at yet; the cards looked at are kept on the device
		private const string kSeenCardsKey = "Collection.SeenCards";

		public bool IsCardNew(string staticId)
		{
			return OwnsCardWithStaticId(staticId) && !GetSeenCards().Contains(staticId);
		}

		public void SetCardNew(string staticId, bool isNew)
		{
			List<string> seen = GetSeenCards();
			seen.Remove(staticId);
			if (!isNew)
			{
				seen.Add(staticId);
			}
			UnityEngine.PlayerPrefs.SetString(kSeenCardsKey, string.Join(",", seen.ToArray()));
		}

		private static List<string> GetSeenCards()
		{
			return new List<string>(UnityEngine.PlayerPrefs.GetString(kSeenCardsKey, string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
