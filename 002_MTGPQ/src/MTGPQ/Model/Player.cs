using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// A player of the fight: its planeswalker's life, its turn's phase and swaps, and its zones (one CardStack each)
	/// </summary>
	public class Player : CoreMonoBehaviour
	{
		private readonly List<Card> _baseDeck = new List<Card>();

		public string Id { get; private set; }
		public string Name { get; private set; }
		// The name the player chose, for the human player; the battle log falls back on Name
		public string Username { get; set; }
		public Planeswalker Planeswalker { get; private set; }
		public Mana Mana { get; private set; }
		public int Health { get; set; }
		public int DamageTaken { get; set; }
		public Phase Phase { get; set; }
		public int SwapsRemaining { get; set; }
		public int LandsRemaining { get; set; }

		public Library Library { get; private set; }
		public Hand Hand { get; private set; }
		public Battlefield Battlefield { get; private set; }
		public Graveyard Graveyard { get; private set; }
		public Exile Exile { get; private set; }
		public Swap Swap { get; private set; }
		public Staging Staging { get; private set; }

		/// <summary>
		/// The deck's cards as they were at the start: the library is made again from them when it runs out
		/// </summary>
		public List<Card> BaseDeck
		{
			get { return _baseDeck; }
		}

		public static Player Create(GameObject owner, string sId, Planeswalker pPlaneswalker)
		{
			Player pPlayer = owner.AddComponent<Player>();
			pPlayer.Id = sId;
			pPlayer.Planeswalker = pPlaneswalker;
			pPlayer.Name = pPlaneswalker.Name;
			pPlayer.Health = pPlaneswalker.CurrentHp;
			pPlayer.Mana = owner.AddComponent<Mana>();
			pPlayer.Mana.Data = pPlaneswalker.Data.Mana;
			pPlayer.Library = pPlayer.AddZone(Library.Create());
			pPlayer.Hand = pPlayer.AddZone(Hand.Create());
			pPlayer.Battlefield = pPlayer.AddZone(Battlefield.Create());
			pPlayer.Graveyard = pPlayer.AddZone(Graveyard.Create());
			pPlayer.Exile = pPlayer.AddZone(Exile.Create());
			pPlayer.Swap = pPlayer.AddZone(Swap.Create());
			pPlayer.Staging = pPlayer.AddZone(Staging.Create());
			return pPlayer;
		}

		private T AddZone<T>(T zone) where T : Component
		{
			zone.transform.SetParent(transform);
			return zone;
		}

		public void AddToDeck(Card card)
		{
			_baseDeck.Add(card);
			Library.AddCard(card);
		}

		/// <summary>
		/// Fills the library again with copies of the base deck's cards (those matching the filter when one is given)
		/// </summary>
		public void GenerateLibraryCards(bool bShuffle, FilterData pFilter = null, int iCount = 0, List<Card> lExcluded = null, AbilityEventData pAbilityEventData = null)
		{
			PlayerController pController = GetComponent<PlayerController>();
			foreach (Card pBaseCard in _baseDeck)
			{
				if (lExcluded != null && lExcluded.Contains(pBaseCard))
				{
					continue;
				}
				if (pFilter != null && !pBaseCard.SatisfiesFilter(pFilter, pAbilityEventData))
				{
					continue;
				}
				Card pCard = CardFactory.CreateCard(pBaseCard.Data.Id, pController);
				Library.AddCard(pCard);
			}
			if (bShuffle)
			{
				Library.Shuffle();
			}
		}

		public LocationType GetCardLocation(Card card)
		{
			return card.CardStack != null && card.CardStack.transform.parent == transform ? card.Location : LocationType.None;
		}

		public void MoveCardToHand(Card card)
		{
			Hand.AddCard(card);
		}

		public void MoveCardToLibrary(Card card, StackPosition position)
		{
			Library.AddCard(card, position);
		}

		public void MoveCardToGraveyard(Card card, StackPosition position)
		{
			Graveyard.AddCard(card, position);
		}

		public void MoveCardToExile(Card card)
		{
			Exile.AddCard(card);
		}

		public void MoveCardToSwap(Card card, bool ignoreChangeLocation = false)
		{
			Swap.AddCard(card, StackPosition.Last, ignoreChangeLocation);
		}
	}
}
