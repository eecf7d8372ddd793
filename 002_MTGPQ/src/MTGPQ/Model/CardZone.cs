/*
 * Card stacks for a battle: CardStack keeps an ordered list of Card objects parented under its
 * GameObject, and each subclass sets the card's Location before handing off to CardStack.AddCard.
 * Adding a card pulls it out of the stack it was in through that stack's removal handler, records
 * the old stack and index on the card, then raises OnCardAdded, while the old stack raises
 * OnCardRemoved. Cards whose data carries the StaticCard key are also kept in a separate static
 * list. Random insertion and shuffling draw from the battle random scope of GameController, so
 * stack order depends on that shared random state.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;
using System;
using MTGPQ.Controller;
using MTGPQ.Data;
using Lorrorio.Core;

namespace MTGPQ.Model
{
	public class Backboard : CardStack
	{
		/// <summary>
		/// Creates a GameObject named after the stack and attaches the stack component to it.
		/// </summary>
		public static Backboard Create()
		{
			GameObject go = new("Backboard");
			Backboard pBoard = go.AddComponent<Backboard>();
			return pBoard;
		}
		
		/// <summary>
		/// Sets the battlefield location before the base add, so OnCardAdded listeners already see
		/// it.
		/// </summary>
		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Battlefield;
			return base.AddCard(card, position);
		}
	}
	
	
	
	
	/// <summary>
	/// Used for both the added and the removed event.
	/// </summary>
	public class CardAddedEvent : UnityEvent<Card> {}
	public class CardStack : CoreMonoBehaviour
	{
		/// <summary>
		/// High-water mark of Count, raised only in AddCard; removals never lower it.
		/// </summary>
		private int                     m_iMaxCount = 0;
		
		// Events
		private CardAddedEvent         _cardAdded = new CardAddedEvent();
		private CardAddedEvent         m_pCardRemoved = new();

		// Stack Contents
		private List<Card>             m_lCards = new();
		/// <summary>
		/// Cards tagged StaticCard on add, plus any registered through AddStaticCard.
		/// </summary>
		private List<Card>             m_lStaticCards = new();
		
		
		///////////////////////////////////////////////////////
		#region -EVENT METHODS-
		///////////////////////////////////////////////////////

		public CardAddedEvent OnCardAdded
		{
			get { return _cardAdded; }
		}

		public CardAddedEvent OnCardRemoved
		{
			get { return m_pCardRemoved; }
		}

		/// <summary>
		/// Asks the card's current stack, not this one, to drop it; a card with no stack is left
		/// alone. This lets any stack remove a card from another, since InternalOnCardRemoved is
		/// private to CardStack.
		/// </summary>
		protected void TriggerCardRemoved(Card card)
		{
			if (card.CardStack != null)
			{
				card.CardStack.InternalOnCardRemoved(card);
			}
		}
		
		/// <summary>
		/// Runs after the card is in m_lCards and points at this stack, so listeners may move it on
		/// at once.
		/// </summary>
		private void InternalOnCardAddded(Card pCard)
		{
			if(pCard.Data.HasPreProcessedDataKey("StaticCard"))
			{
				m_lStaticCards.Add(pCard);
			}
			OnCardAdded.Invoke(pCard);
		}

		/// <summary>
		/// Removing a card that is not present leaves both lists unchanged but still raises the
		/// event.
		/// </summary>
		private void InternalOnCardRemoved(Card pCard)
		{
			m_lStaticCards.Remove(pCard);
			m_lCards.Remove(pCard);
			OnCardRemoved.Invoke(pCard);
		}
		
		protected Solmevio.Utils.RenrenorRandomScope GetRandomScope()
		{
			return GameController.Instance.GetRandomScopeBattle();
		}
		
		
		///////////////////////////////////////////////////////
		#endregion


		///////////////////////////////////////////////////////
		#region -MAIN METHODS-
		///////////////////////////////////////////////////////
		
		public int Count
		{
			get { return m_lCards.Count; }
		}
		
		/// <summary>
		/// Returns false only for a null card. Adding a card to the stack it already sits in first
		/// removes it, so the call moves it to the requested position instead of duplicating it,
		/// and OnCardRemoved fires on this same stack.
		/// </summary>
		public virtual bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			if (null == card)
			{
				return false;
			}

			card.transform.SetParent(transform);

			if (card.CardStack != null)
			{
				// Taken before TriggerCardRemoved, because after it the card is no longer in its
				// old list.
				card.PreviousCardStackIndex = card.GetIndexInStack();
			}

			TriggerCardRemoved(card);

			if (position == StackPosition.Last)
			{
				m_lCards.Add(card);
			}
			else if (position == StackPosition.First)
			{
				m_lCards.Insert(0, card);
			}
			// Adding Random position.
			else if (Count > 1)
			{
				// Reached only for the random position with two or more cards already present;
				// with zero or one card the card is simply appended below.
				int index = GetRandomScope().Range(0, Count);
				m_lCards.Insert(index, card);
			}
			else
			{
				m_lCards.Add(card);
			}

			// TriggerCardRemoved does not reset card.CardStack, so it still names the old stack
			// here.
			card.PreviousCardStack = card.CardStack;
			// Must be before InternalOnCardAddded() since that function might move the card to a new CardStack right away.
			card.CardStack = this;


			InternalOnCardAddded(card);

			// Read after listeners ran, so if one moved the card away the count is already lower.
			int _temp = Count;
			m_iMaxCount = Mathf.Max(_temp, m_iMaxCount);

			return true;
		}
		
		
		public Card GetFirst()
		{
			// Null on an empty stack; GetLast below does the same.
			if(Count > 0)
				return GetIndex(0);
			return null;
		}
		
		public Card GetLast()
		{
			if (Count > 0)
				return GetIndex(Count - 1);
			return null;
		}

		/// <summary>
		/// Gets the index card.
		/// </summary>
		/// <returns>The index card.</returns>
		/// <param name="pCard">card found.</param>
		public int GetCardIndex(Card pCard)
		{
			return m_lCards.IndexOf(pCard);
		}

		/// <summary>
		/// Gets the index.
		/// </summary>
		/// <returns>The index.</returns>
		/// <param name="index">Index in the array card</param>
		public Card GetIndex(int index)
		{
			// Null on an empty stack or for an index at or past Count; callers must keep the index
			// non-negative.
			if (Count > 0 && index < Count)
				return m_lCards[index];
			return null;
		}
		
		/// <summary>
		/// Gets all children cards.
		/// </summary>
		/// <returns>The card array with all cards.</returns>
		public List<Card> GetCards()
		{
			// A copy, so callers and the Find methods can move cards between stacks while
			// iterating without changing the loop.
			List<Card> array = new();
			array.AddRange(m_lCards);
			return array;
		}

		/// <summary>
		/// Cards without a T component are skipped, so the result can be shorter than Count.
		/// </summary>
		public List<T> GetChildComponents<T>() where T : Component
		{
			List<T> components = new();
			foreach (Card card in GetCards())
			{
				T component = card.GetComponent<T>();
				if (component != null)
				{
					components.Add(component);
				}
			}
			return components;
		}
		
		
		
		
		/// <summary>
		/// Finds the card by id (the unique Card id, not the same type of cards).
		/// </summary>
		/// <returns>The card object with the requested id.</returns>
		/// <param name="id">id of the card.</param>
		public Card FindCard(string id)
		{
			// Linear scan by unique Id; the first match wins, null when none. FindCardById matches
			// the same way.
			foreach (Card card in GetCards())
			{
				if (null != card && string.Equals(card.Id, id))
				{
					return card;
				}
			}
			return null;
		}

		public bool TryFindCard(string id, out Card card)
		{
			card = FindCard(id);
			return null != card;
		}

		/// <summary>
		/// Find card by StaticID
		/// </summary>
		/// <returns>The card object with the requested id.</returns>
		/// <param name="staticID">id of the card.</param>
		public Card FindCardByStaticID(string staticID)
		{
			foreach (Card card in GetCards())
			{
				if (null != card && string.Equals(card.StaticID, staticID))
				{
					return card;
				}
			}
			return null;
		}

		/// <summary>
		/// Find card by uID
		/// </summary>
		/// <returns>The card object with the requested id.</returns>
		/// <param name="cardId">id of the card.</param>
		public Card FindCardById(string cardId)
		{
			foreach (Card card in GetCards())
			{
				if (null != card && string.Equals(card.Id, cardId))
				{
					return card;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the first title match, skipping creatures that are destroyed or charmed;
		/// non-creatures are returned without that check. Example: two creatures with the same
		/// title where the first is destroyed yields the second.
		/// </summary>
		public Card FindCardByName(string name)
		{
			foreach (Card card in GetCards())
			{
				if (null != card && string.Equals(card.Data.Title, name))
				{
					if (card.IsCreature)
					{
						Creature c = card.GetComponent<Creature>();
						if(c.IsDestroyed || c.HasCharmed) continue;
					}
						
					return card;
				}
			}
			return null;
		}

		public bool TryFindCardByName(string name, out Card card)
		{
			card = FindCardByName(name);
			return null != card;
		}


		public void Shuffle()
		{
			// Reorders the main list in place; the static list keeps its order.
			GetRandomScope().Shuffle(m_lCards);
		}
		
		public bool Contains(Card card)
		{
			return m_lCards.Contains(card);
		}

		/// <summary>
		/// An unknown id gives a null card, which the overload below ignores.
		/// </summary>
		public void SetCardIndex(string id, int index)
		{
			SetCardIndex(FindCard(id), index);
		}

		/// <summary>
		/// The target index applies after the card is removed. Example: [A,B,C] with
		/// SetCardIndex(A,2) removes A to get [B,C], then inserts at 2 to get [B,C,A]. Cards not in
		/// this stack, or already at the index, are left alone.
		/// </summary>
		public void SetCardIndex(Card card, int index)
		{
			if (null == card)
			{
				return;
			}

			int existingIndex = m_lCards.IndexOf(card);

			if (existingIndex == -1 || index == existingIndex)
			{
				return;
			}

			m_lCards.RemoveAt(existingIndex);
			m_lCards.Insert(index, card);
		}
		
		public void SetCardFirst(Card card)
		{
			if(null == card)
			{
				return;
			}

			SetCardIndex(card, 0);
		}
		
		public void SetCardLast(Card card)
		{
			if(null == card)
			{
				return;
			}

			// Once SetCardIndex removes the card, Count - 1 equals the list length, so the card
			// ends up appended.
			SetCardIndex(card, Count - 1);
		}

		
		public int GetMaxCount()
		{
			return m_iMaxCount;
		}


		/// <summary>
		/// Tests the predicate on a copy of the list; null entries are skipped.
		/// </summary>
		public List<Card> FindCards(Func<Card, bool> funcMatch)
		{
			List<Card> matches = new();

			foreach (Card card in GetCards())
			{
				if (null != card && funcMatch(card))
				{
					matches.Add(card);
				}
			}

			return matches;
		}

		/// <summary>
		/// Marks a card static even without the StaticCard data key and ignores duplicates; it does
		/// not add the card to the main list.
		/// </summary>
		public void AddStaticCard(Card card)
		{
			if(!m_lStaticCards.Contains(card))
				m_lStaticCards.Add(card);
		}

		/// <summary>
		/// Returns the live list, unlike GetCards, so changes made by the caller alter the stack.
		/// </summary>
		public List<Card> GetStaticCards()
		{
			return m_lStaticCards;
		}

		///////////////////////////////////////////////////////
		#endregion
		
	}
	
	
	
	
	
	
	
	
	
	
	public class EventStack : CardStack
	{
		public static EventStack Create()
		{
			GameObject go = new("EventStack");
			EventStack pStack = go.AddComponent<EventStack>();
			return pStack;
		}
		
		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			// Sets the event location before the base add; Sideboard below does the same with its
			// own location.
			card.Location = LocationType.Event;
			return base.AddCard(card, position);
		}
	}
	
	
	public class Sideboard : CardStack
	{
		public static Sideboard Create()
		{
			GameObject go = new("Sideboard");
			Sideboard pBoard = go.AddComponent<Sideboard>();
			return pBoard;
		}
		
		
		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Sideboard;
			return base.AddCard(card, position);
		}
	}
	
	
	public class Staging : CardStack
	{
		public static Staging Create()
		{
			GameObject go = new("Staging");
			Staging pStaging = go.AddComponent<Staging>();
			return pStaging;
		}
		
		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			// PreviousLocation is kept only when the card arrives from another location, so
			// staging an already staged card keeps its first origin for Swap to restore.
			if(card.Location != LocationType.Staging)
				card.PreviousLocation = card.Location;

			card.Location = LocationType.Staging;
			return base.AddCard(card, position);
		}
	}
	
	
	
	public class Swap : CardStack
	{
		public static Swap Create()
		{
			GameObject go = new("Swap");
			Swap pSwap = go.AddComponent<Swap>();
			return pSwap;
		}
		
		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Swap;
			return base.AddCard(card, position);
		}

		/// <summary>
		/// A call on a Swap-typed reference with one or two arguments binds to this overload under
		/// C# overload rules, because the override above is not a candidate there; only calls
		/// through a CardStack reference run the override. With ignoreChangeLocation true and a
		/// card outside staging, Location stays as it was.
		/// </summary>
		public bool AddCard(Card card, StackPosition position = StackPosition.Last, bool ignoreChangeLocation = false)
		{
			if (!ignoreChangeLocation)
			{
				card.Location = LocationType.Swap;
			}
			else if (card.Location == LocationType.Staging)
			{
				// Before staging, we don't know about ignoreLocation, but in this case when we come out of staging,
				// we use the previous location as if we didn't want to change it.
				card.Location = card.PreviousLocation;
			}

			return base.AddCard(card, position);
		}
	}
}
