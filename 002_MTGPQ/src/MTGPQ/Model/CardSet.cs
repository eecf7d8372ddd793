/*
 * Groups the collection cards of one series into a set and reports rarity totals and owned counts
 * for it. The constructor scans the whole collection once, links each matching card back to this
 * set and indexes it by StaticId for membership checks. Counts are computed lazily by
 * UpdateSetInfo and cached until SetDirty is called, so whoever changes card ownership must mark
 * the set dirty or the counts stay stale.
 */
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class CardSet
	{
		private readonly CardSetData _data;
		private readonly List<CollectionCard> _cards;
		private readonly Dictionary<string, CollectionCard> _cardMap;
		private bool _dirty = true;
		private int _ownedCount;
		private readonly Dictionary<Rarity, int> _rarityCounts = new()
		{
			{ Rarity.Common, 0 }, { Rarity.Uncommon, 0 }, { Rarity.Rare, 0 }, { Rarity.Mythic, 0 }, { Rarity.Masterpiece, 0 }
		};
		private readonly Dictionary<Rarity, int> _ownedRarityCounts = new()
		{
			{ Rarity.Common, 0 }, { Rarity.Uncommon, 0 }, { Rarity.Rare, 0 }, { Rarity.Mythic, 0 }, { Rarity.Masterpiece, 0 }
		};
		private readonly Entity _entity;
		private string _localizedName;

		public CardSet(CardSetData data, Collection collection)
		{
			_data = data;
			_cards = new List<CollectionCard>();
			_cardMap = new Dictionary<string, CollectionCard>();

			List<CollectionCard> allCards = collection.AllCards;
			for (int i = 0; i < allCards.Count; i++)
			{
				CollectionCard collectionCard = allCards[i];

				if (collectionCard.Data.Series != Series)
				{
					continue;
				}

				collectionCard.SetCardSet(this);
				_cards.Add(collectionCard);

				// Dictionary.Add throws if two cards of the same series share a StaticId.
				_cardMap.Add(collectionCard.StaticId, collectionCard);
			}
		}

		public string InternalName
		{
			get { return _data.InternalName; }
		}

		public string LocalizedName
		{
			get
			{
				// An empty result is not cached, so the lookup repeats on every read until it
				// returns text.
				if (string.IsNullOrEmpty(_localizedName))
				{
					_localizedName = Localization.GetString(_data.NameLocalizationKey);
				}
				return _localizedName;
			}
		}

		public string Acronym
		{
			get { return _data.Acronym; }
		}

		public SeriesType Series
		{
			get
			{
				return _data.Series;
			}
		}

		public FormatType Format
		{
			get
			{
				return _data.Format;
			}
		}

		public CurrencyType CraftingCurrency
		{
			get { return _data.CraftingCurrency; }
		}

		public CurrencyType SalvagingCurrency
		{
			get { return _data.SalvagingCurrency; }
		}

		/// <summary>
		/// Returns the internal list itself, not a copy.
		/// </summary>
		public List<CollectionCard> Cards
		{
			get { return _cards; }
		}

		public int OwnedCardsCount
		{
			get
			{
				if (_dirty)
				{
					UpdateSetInfo();
				}
				return _ownedCount;
			}
		}

		public int GetOwnedRarityCount(Rarity rarity)
		{
			if (_dirty)
			{
				UpdateSetInfo();
			}
			// The rarity must be one of the five keys set up above; any other value makes the
			// dictionary indexer throw.
			return _ownedRarityCounts[rarity];
		}

		public int GetRarityCount(Rarity rarity)
		{
			if (_dirty)
			{
				UpdateSetInfo();
			}
			return _rarityCounts[rarity];
		}

		public bool IsCardInSet(CollectionCard card)
		{
			return IsCardInSet(card.StaticId);
		}

		public bool IsCardInSet(string staticId)
		{
			return _cardMap.ContainsKey(staticId);
		}

		/// <summary>
		/// Recounts from scratch: zeroes all five buckets in both maps, then tallies every card,
		/// and owned ones a second time. Example: an owned Common, an unowned Common and an owned
		/// Rare give Common 2 with 1 owned, Rare 1 with 1 owned, and an owned total of 2.
		/// </summary>
		private void UpdateSetInfo()
		{
			_ownedCount = 0;
			_rarityCounts[Rarity.Common] = 0;
			_rarityCounts[Rarity.Uncommon] = 0;
			_rarityCounts[Rarity.Rare] = 0;
			_rarityCounts[Rarity.Mythic] = 0;
			_rarityCounts[Rarity.Masterpiece] = 0;

			_ownedRarityCounts[Rarity.Common] = 0;
			_ownedRarityCounts[Rarity.Uncommon] = 0;
			_ownedRarityCounts[Rarity.Rare] = 0;
			_ownedRarityCounts[Rarity.Mythic] = 0;
			_ownedRarityCounts[Rarity.Masterpiece] = 0;

			for (int i = 0; i < _cards.Count; i++)
			{
				CollectionCard card = _cards[i];
				_rarityCounts[card.Data.Rarity]++;

				if (_cards[i].Owned)
				{
					_ownedCount++;
					_ownedRarityCounts[card.Data.Rarity]++;
				}
			}
			_dirty = false;
		}

		public void SetDirty()
		{
			_dirty = true;
		}
	}
}
