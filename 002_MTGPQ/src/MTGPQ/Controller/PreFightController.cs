using System.Collections.Generic;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The pre-fight screen's controller: the planeswalker and the deck a fight is played with are chosen there.
	/// </summary>
	public class PreFightController : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] _focusObjects = new GameObject[0];

		public void OnFocusChanged(bool focused)
		{
			for (int i = 0; i < _focusObjects.Length; i++)
			{
				_focusObjects[i].SetActive(focused);
			}
		}

		// The deck's cards in the player's collection, with the cards of its wishlist if asked
		public static List<CollectionCard> GetCollectionCards(Deck deck, bool includeCards, bool includeWishlist)
		{
			List<CollectionCard> cards = new List<CollectionCard>();
			Collection collection = ApplicationContextProxy.UserProfile.Collection;
			if (includeCards)
			{
				foreach (string cardId in deck.Cards)
				{
					CollectionCard card = collection.GetCardByStaticId(cardId);
					if (card != null)
					{
						cards.Add(card);
					}
				}
			}
			if (includeWishlist && deck.Wishlist != null)
			{
				foreach (string cardId in deck.Wishlist)
				{
					CollectionCard card = collection.GetCardByStaticId(cardId);
					if (card != null)
					{
						cards.Add(card);
					}
				}
			}
			return cards;
		}
	}
}
