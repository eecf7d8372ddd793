using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Deck
	{
		private Entity _entity;
		private DeckInfo _info;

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
	}
}
