using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Model
{
	/// <summary>
	/// A match bonus pool contains a pool of all the global match bonuses
	/// The only way to get a match bonus for the pool is via its GemType.
	/// Match bonuses added from cards are added by the card which will then automatically create a new match bonus
	/// based off of it's multiplier.
	/// </summary>
	public class MatchBonusPool
	{
		/// <summary>
		/// Starts true so the first GetManaIntensity call builds m_dGemIntensity, which is created
		/// lazily.
		/// </summary>
		private bool m_bRequireUpdate = true;

		private List<MatchBonus> m_lBlueMatchBonuses;
		private List<MatchBonus> m_lGreenMatchBonuses;
		private List<MatchBonus> m_lRedMatchBonuses;
		private List<MatchBonus> m_lWhiteMatchBonuses;
		private List<MatchBonus> m_lBlackMatchBonuses;
		private List<MatchBonus> m_lLoyaltyMatchBonuses;

		private List<MatchBonus> m_lBlueMatchBufferBonuses;
		private List<MatchBonus> m_lGreenMatchBufferBonuses;
		private List<MatchBonus> m_lRedMatchBufferBonuses;
		private List<MatchBonus> m_lWhiteMatchBufferBonuses;
		private List<MatchBonus> m_lBlackMatchBufferBonuses;
		private List<MatchBonus> m_lLoyaltyMatchBufferBonuses;

		private Dictionary<Card, List<MatchBonus>> m_dCardToMatchBonuses;
		private Dictionary<GemType, List<Planeswalker>> m_dGemsToPlaneswalkerBonuses;
		private Dictionary<GemType, float> m_dGemIntensity;

		/// <summary>
		/// Each main list is seeded with one override base bonus from pManaModifier, and
		/// Planeswalker gets 0. The colour setters and ClearBonuses rely on that entry sitting at
		/// index 0.
		/// </summary>
		public MatchBonusPool(MTGPQ.Data.ManaData pManaModifier)
		{
			m_dCardToMatchBonuses = new Dictionary<Card, List<MatchBonus>>();
			m_dGemsToPlaneswalkerBonuses = new Dictionary<GemType, List<Planeswalker>>();

			m_lBlueMatchBonuses = new List<MatchBonus>();
			m_lBlueMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.Blue, pManaModifier.Blue, true);

			m_lGreenMatchBonuses = new List<MatchBonus>();
			m_lGreenMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.Green, pManaModifier.Green, true);

			m_lRedMatchBonuses = new List<MatchBonus>();
			m_lRedMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.Red, pManaModifier.Red, true);

			m_lWhiteMatchBonuses = new List<MatchBonus>();
			m_lWhiteMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.White, pManaModifier.White, true);

			m_lBlackMatchBonuses = new List<MatchBonus>();
			m_lBlackMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.Black, pManaModifier.Black, true);

			m_lLoyaltyMatchBonuses = new List<MatchBonus>();
			m_lLoyaltyMatchBufferBonuses = new List<MatchBonus>();
			AddBonus(GemType.Planeswalker, 0, true);
		}

		public int Black
		{
			get { return GetMatchBonus(GemType.Black); }
			set
			{
				// ClearBonuses wipes added and buffered bonuses for every gem, plus the card and
				// planeswalker records, not only black. The base at index 0 is replaced
				// afterwards.
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lBlackMatchBonuses[0] = matchBonus;
			}
		}

		public int Red
		{
			get { return GetMatchBonus(GemType.Red); }
			set
			{
				// As with Black, every gem is cleared before the base is replaced.
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lRedMatchBonuses[0] = matchBonus;
			}
		}

		public int Blue
		{
			get { return GetMatchBonus(GemType.Blue); }
			set
			{
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lBlueMatchBonuses[0] = matchBonus;
			}
		}

		public int Green
		{
			get { return GetMatchBonus(GemType.Green); }
			set
			{
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lGreenMatchBonuses[0] = matchBonus;
			}
		}

		public int White
		{
			get { return GetMatchBonus(GemType.White); }
			set
			{
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lWhiteMatchBonuses[0] = matchBonus;
			}
		}

		public int Loyalty
		{
			get { return GetMatchBonus(GemType.Planeswalker); }
			set
			{
				ClearBonuses();
				MatchBonus matchBonus = new MatchBonus(value, true, (Card)null);
				m_lLoyaltyMatchBonuses[0] = matchBonus;
			}
		}

		/// <summary>
		/// A match bonus pool has two lists called
		/// The main match bonuses list and the buffer bonuses list.
		/// This function clears all bonuses except the base bonus of each main list
		/// </summary>
		public void ClearBonuses()
		{
			// Clear out the main match bonus list.
			if(m_lBlueMatchBonuses.Count > 1)
			{
				m_lBlueMatchBonuses.RemoveRange(1, m_lBlueMatchBonuses.Count - 1);
			}
			if(m_lGreenMatchBonuses.Count > 1)
			{
				m_lGreenMatchBonuses.RemoveRange(1, m_lGreenMatchBonuses.Count - 1);
			}
			if(m_lRedMatchBonuses.Count > 1)
			{
				m_lRedMatchBonuses.RemoveRange(1, m_lRedMatchBonuses.Count - 1);
			}
			if(m_lWhiteMatchBonuses.Count > 1)
			{
				m_lWhiteMatchBonuses.RemoveRange(1, m_lWhiteMatchBonuses.Count - 1);
			}
			if(m_lBlackMatchBonuses.Count > 1)
			{
				m_lBlackMatchBonuses.RemoveRange(1, m_lBlackMatchBonuses.Count - 1);
			}
			if(m_lLoyaltyMatchBonuses.Count > 1)
			{
				m_lLoyaltyMatchBonuses.RemoveRange(1, m_lLoyaltyMatchBonuses.Count - 1);
			}

			// Now we can clear out the buffer bonuses.
			m_lBlueMatchBufferBonuses.Clear();
			m_lGreenMatchBufferBonuses.Clear();
			m_lRedMatchBufferBonuses.Clear();
			m_lWhiteMatchBufferBonuses.Clear();
			m_lBlackMatchBufferBonuses.Clear();
			m_lLoyaltyMatchBufferBonuses.Clear();

			// The tracking maps are emptied too, so limits and RemoveAll(Card) start fresh
			// afterwards.
			m_dCardToMatchBonuses.Clear();
			m_dGemsToPlaneswalkerBonuses.Clear();

			OnChangedManaIntensity();
		}

		/// <summary>
		/// Add a bonus with the given duration to the match bonus pool
		/// </summary>
		public void AddBonus(GemType eMatchBonusGem, int iMatchBonusValue, bool bIsOverride, MTGPQ.Data.MatchBonusType eMatchBonusDurationType, int iNumberOfTurns)
		{
			// This goes straight into the main list, not the buffer, so GetMatchBonus counts it at
			// once unless a buffer override hides the main list.
			MatchBonus matchBonus = new MatchBonus(iMatchBonusValue, bIsOverride, eMatchBonusDurationType, iNumberOfTurns, (Card)null, false);

			switch (eMatchBonusGem)
			{
				case GemType.Blue:
					AddBonusToList(matchBonus, m_lBlueMatchBonuses);
					break;
				case GemType.Green:
					AddBonusToList(matchBonus, m_lGreenMatchBonuses);
					break;
				case GemType.Red:
					AddBonusToList(matchBonus, m_lRedMatchBonuses);
					break;
				case GemType.White:
					AddBonusToList(matchBonus, m_lWhiteMatchBonuses);
					break;
				case GemType.Black:
					AddBonusToList(matchBonus, m_lBlackMatchBonuses);
					break;
				case GemType.Planeswalker:
					AddBonusToList(matchBonus, m_lLoyaltyMatchBonuses);
					break;
				// An unsupported gem is only logged and the bonus is discarded.
				default:
					Debug.LogWarning(string.Format("[{0}]: Invalid GemType {1} added to MatchBonusPool.", typeof(MatchBonusPool).ToString(), eMatchBonusGem.ToString()));
					break;
			}
		}

		/// <summary>
		/// Add a permanent bonus to the match bonus pool.
		/// </summary>
		public void AddBonus(GemType eMatchBonusGem, int iMatchBonusValue, bool bIsOverride)
		{
			MatchBonus matchBonus = new MatchBonus(iMatchBonusValue, bIsOverride, (Card)null);

			switch (eMatchBonusGem)
			{
				case GemType.Blue:
					AddBonusToList(matchBonus, m_lBlueMatchBonuses);
					break;
				case GemType.Green:
					AddBonusToList(matchBonus, m_lGreenMatchBonuses);
					break;
				case GemType.Red:
					AddBonusToList(matchBonus, m_lRedMatchBonuses);
					break;
				case GemType.White:
					AddBonusToList(matchBonus, m_lWhiteMatchBonuses);
					break;
				case GemType.Black:
					AddBonusToList(matchBonus, m_lBlackMatchBonuses);
					break;
				case GemType.Planeswalker:
					AddBonusToList(matchBonus, m_lLoyaltyMatchBonuses);
					break;
				default:
					Debug.LogWarning(string.Format("[{0}]: Invalid GemType {1} added to MatchBonusPool.", typeof(MatchBonusPool).ToString(), eMatchBonusGem.ToString()));
					break;
			}
		}

		/// <summary>
		/// Add match bonus to staging area for current buffered mana calculations
		/// </summary>
		public MatchBonus AddBonusToBuffer(GemType eMatchBonusGem, int iMatchBonusValue, bool bIsOverride, MTGPQ.Data.MatchBonusType eMatchBonusDurationType, int iNumberOfTurns, Card pSourceCard = null, bool bMaintain = false)
		{
			MatchBonus bonus = new MatchBonus(iMatchBonusValue, bIsOverride, eMatchBonusDurationType, iNumberOfTurns, pSourceCard, bMaintain);
			switch (eMatchBonusGem)
			{
				case GemType.Blue:
					return AddBonusToList(bonus, m_lBlueMatchBufferBonuses);
				case GemType.Green:
					return AddBonusToList(bonus, m_lGreenMatchBufferBonuses);
				case GemType.Red:
					return AddBonusToList(bonus, m_lRedMatchBufferBonuses);
				case GemType.White:
					return AddBonusToList(bonus, m_lWhiteMatchBufferBonuses);
				case GemType.Black:
					return AddBonusToList(bonus, m_lBlackMatchBufferBonuses);
				case GemType.Planeswalker:
					return AddBonusToList(bonus, m_lLoyaltyMatchBufferBonuses);
				// Callers treat a null return as not added and skip recording it.
				default:
					Debug.LogWarning(string.Format("[{0}]: Invalid GemType {1} added to MatchBonusPool.", typeof(MatchBonusPool).ToString(), eMatchBonusGem.ToString()));
					return null;
			}
		}

		/// <summary>
		/// Determine if we've maxed out our bonus for this planeswalker
		/// </summary>
		private bool CanAddPlaneswalkerBonus(GemType eGemType, Planeswalker pSourcePlaneswalker, int iMatchBonusLimit)
		{
			// If we have no match limit, then we can add the bonus right away
			if(iMatchBonusLimit <= 0)
			{
				return true;
			}

			List<Planeswalker> planeswalkers;
			// Entries are recorded only when a limit applies. Each one with the same StaticId uses
			// one slot, so a limit of 2 with two matching entries leaves 0 and returns false.
			if(m_dGemsToPlaneswalkerBonuses.TryGetValue(eGemType,out planeswalkers))
			{
				// Do a test of each planeswalker in the list vs the potential source
				// If the static ids match, then decrement by 1 until we reach zero
				// Return status of whether or not we can add one more
				for(int i = 0; i < planeswalkers.Count && iMatchBonusLimit > 0; i++)
				{
					Planeswalker existingPlaneswalker = planeswalkers[i];
					if(existingPlaneswalker.StaticId.Equals(pSourcePlaneswalker.StaticId))
					{
						iMatchBonusLimit--;
					}
				}
				return (iMatchBonusLimit>0)?(true):(false);
			}
			else
			{
				// A missing gem gets an empty list registered here, so the check itself can change
				// the map.
				planeswalkers = new List<Planeswalker>();
				m_dGemsToPlaneswalkerBonuses.Add(eGemType, planeswalkers);
			}

			return true;
		}

		/// <summary>
		/// Can the source card return a new bonus based on iMatchBonusLimit?
		/// </summary>
		private bool CanAddCardBonus(Card pSourceCard, int iMatchBonusLimit, GemType eGemType, int iMatchBonusValue)
		{
			// I need the list of all the bonuses for this gem type
			// and then test if the match bonus value plus all additional for the source card is
			// under the limit, or that we have no limit
			List<MatchBonus> eMatchBonusList = GetMatchBonuses(eGemType);
			// The tally includes the proposed value. With limit 3 and this card's existing bonuses
			// at 2, a new 1 gives 3 and passes, but a new 2 gives 4 and fails.
			int iTotal = iMatchBonusValue;
			// GetMatchBonuses skips the main list when the buffer starts with an override, so
			// those card bonuses are not counted then. pSourceCard must be non-null.
			foreach (MatchBonus bonus in eMatchBonusList)
			{
				// If the bonus has our source card, then we need to keep track of our tally
				if (bonus.SourceCard != null && bonus.SourceCard.StaticID == pSourceCard.StaticID)
				{
					iTotal += bonus.Value;
				}
			}
			// A limit of 0 means unlimited here, while the planeswalker check treats any limit of
			// 0 or less that way.
			return (iTotal <= iMatchBonusLimit || iMatchBonusLimit == 0) ? (true) : (false);
		}

		/// <summary>
		/// This adds a set of ManaBonusGems created from a planeswalker to the staging area for current buffered mana calculations
		/// Also keeps track of which planeswalkers have made these buffers when a limit applies
		/// </summary>
		public List<GemType> AddPlaneswalkerBonusesToBuffer(Planeswalker pSourcePlaneswalker, List<GemType> lMatchBonusGems, int iMatchBonusValue, 
			int iMatchBonusLimit, bool bIsOverride, MTGPQ.Data.MatchBonusType eMatchBonusDurationType, int iNumberOfTurns)
		{
			// Only gems whose bonus actually went into the buffer are returned.
			List<GemType> lGemsThatHaveBeenAdded = new List<GemType>(lMatchBonusGems.Count);
			for (int i = 0; i < lMatchBonusGems.Count; i++)
			{
				// If our match bonus limit allows us to add a bonus, do it now
				GemType eGemType = lMatchBonusGems[i];

				// Tentatively create the bonus
				MatchBonus planeswalkerBonus = null;
				// Each entry is checked separately and recorded before the next, so a gem listed
				// twice counts toward the limit twice.
				if (CanAddPlaneswalkerBonus(eGemType, pSourcePlaneswalker, iMatchBonusLimit))
				{
					planeswalkerBonus = AddBonusToBuffer(eGemType, iMatchBonusValue, bIsOverride, eMatchBonusDurationType, iNumberOfTurns, null, false);
				}

				// If a limit applies and the bonus was added, record the planeswalker against this gem
				if (iMatchBonusLimit > 0 && planeswalkerBonus != null)
				{
					List<Planeswalker> planeswalkers;
					if(m_dGemsToPlaneswalkerBonuses.TryGetValue(eGemType, out planeswalkers))
					{
						planeswalkers.Add(pSourcePlaneswalker);
						m_dGemsToPlaneswalkerBonuses[eGemType] = planeswalkers;
					}
					else
					{
						planeswalkers = new List<Planeswalker>();
						planeswalkers.Add(pSourcePlaneswalker);
						m_dGemsToPlaneswalkerBonuses.Add(eGemType, planeswalkers);
					}
					
					lGemsThatHaveBeenAdded.Add(eGemType);
					OnChangedManaIntensity();
				}
				else if (planeswalkerBonus != null)
				{
					lGemsThatHaveBeenAdded.Add(eGemType);
					OnChangedManaIntensity();
				}
			}
			return lGemsThatHaveBeenAdded;
		}

		/// <summary>
		/// This adds a set of ManaBonusGems created from a card to the staging area for current buffered mana calculations
		/// Also keeps track of which cards have made these buffers
		/// </summary>
		public List<GemType> AddCardBonusesToBuffer(Card pSourceCard, List<GemType> lMatchBonusGems, int iMatchBonusValue,
			int iMatchBonusLimit, bool bIsOverride, MTGPQ.Data.MatchBonusType eMatchBonusDurationType, int iNumberOfTurns, bool bMaintain)
		{
			List<GemType> lGemsThatHaveBeenAdded = new List<GemType>(lMatchBonusGems.Count);
			// A null card adds nothing and yields an empty list.
			if (pSourceCard != null)
			{
				for (int i = 0; i < lMatchBonusGems.Count; i++)
				{
					GemType eGemType = lMatchBonusGems[i];

					// Now we need to determine if we're allowed to add it or not.
					if (CanAddCardBonus(pSourceCard, iMatchBonusLimit, eGemType, iMatchBonusValue))
					{
						// Add our bonus to the buffer
						MatchBonus bonus = AddBonusToBuffer(eGemType, iMatchBonusValue, bIsOverride, eMatchBonusDurationType, iNumberOfTurns, pSourceCard, bMaintain);

						// If the bonus was successfully added, then we record it against its source card.
						if (bonus != null)
						{
							// Card keys use Card's own equality. This map is what RemoveAll(Card)
							// and RemoveAllFromList read.
							if (!m_dCardToMatchBonuses.ContainsKey(pSourceCard))
							{
								List<MatchBonus> bonuses = new List<MatchBonus>();
								bonuses.Add(bonus);
								m_dCardToMatchBonuses.Add(pSourceCard, bonuses);
							}
							else
							{
								List<MatchBonus> bonuses = m_dCardToMatchBonuses[pSourceCard];
								bonuses.Add(bonus);
								m_dCardToMatchBonuses[pSourceCard] = bonuses;
							}

							lGemsThatHaveBeenAdded.Add(eGemType);
							OnChangedManaIntensity();
						}
					}
				}
			}

			return lGemsThatHaveBeenAdded;
		}

		/// <summary>
		/// Adds a single match bonus to this pool. Sorting the list as needed.
		/// </summary>
		private MatchBonus AddBonusToList(MatchBonus pMatchBonus, List<MatchBonus> lMatchBonuses)
		{
			lMatchBonuses.Add(pMatchBonus);

			// Need to sort the match bonuses
			lMatchBonuses.Sort(new MatchBonusDefaultComparer());
			OnChangedManaIntensity();
			return pMatchBonus;
		}

		/// <summary>
		/// Removes all bonuses of a given type.
		/// </summary>
		public void RemoveAll(MTGPQ.Data.MatchBonusType eMatchBonusType)
		{
			// Every main and buffer list is processed, including each base bonus at index 0 if its
			// duration type matches.
			RemoveAllPermanentsFromList(eMatchBonusType, m_lBlueMatchBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lGreenMatchBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lRedMatchBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lWhiteMatchBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lBlackMatchBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lLoyaltyMatchBonuses);

			RemoveAllPermanentsFromList(eMatchBonusType, m_lBlueMatchBufferBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lGreenMatchBufferBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lRedMatchBufferBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lWhiteMatchBufferBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lBlackMatchBufferBonuses);
			RemoveAllPermanentsFromList(eMatchBonusType, m_lLoyaltyMatchBufferBonuses);

			OnChangedManaIntensity();
		}

		/// <summary>
		/// Remove entries from the provided list that match the provided MatchBonusType
		/// </summary>
		private void RemoveAllPermanentsFromList(MTGPQ.Data.MatchBonusType eMatchBonusType, List<MatchBonus> lMatchBonuses)
		{
			// All match bonuses have a match bonus type.
			// Remove all bonuses of the type requested from this match bonus pool.
			for (int i = lMatchBonuses.Count - 1; i >= 0; i--)
			{
				// The loop walks backwards so RemoveAt does not shift entries not yet visited.
				MatchBonus matchBonus = lMatchBonuses[i];
				if (eMatchBonusType == MTGPQ.Data.MatchBonusType.Permanent)
				{
					if (matchBonus.DurationType == eMatchBonusType)
					{
						// Removing any one bonus drops the card's whole entry from
						// m_dCardToMatchBonuses.
						lMatchBonuses.RemoveAt(i);
						if(matchBonus.SourceCard != null && m_dCardToMatchBonuses.ContainsKey(matchBonus.SourceCard))
						{
							m_dCardToMatchBonuses.Remove(matchBonus.SourceCard);
						}
					}
				}
				else
				{
					// Check that our match bonus is a temporary bonus first
					if (matchBonus.DurationType == eMatchBonusType)
					{
						// Temporary bonuses though, we need to test if we should decrement our Turn Count or Remove it permanently
						if (matchBonus.NumberOfTurns <= 1)
						{
							lMatchBonuses.RemoveAt(i);
							if (matchBonus.SourceCard != null && m_dCardToMatchBonuses.ContainsKey(matchBonus.SourceCard))
							{
								m_dCardToMatchBonuses.Remove(matchBonus.SourceCard);
							}
						}
						else
						{
							// Each call uses one turn, so a bonus with 3 turns survives two calls
							// and is removed on the third.
							matchBonus.NumberOfTurns--;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes permanent bonus matching a particular source card
		/// </summary>
		public void RemoveAll(Card pSourceCard)
		{
			// Check that our dictionary has the source card first
			if(m_dCardToMatchBonuses.ContainsKey(pSourceCard))
			{
				// Only this card's Permanent bonuses that are not maintained are removed.
				// Maintained or timed ones stay in the lists.
				RemoveAllFromList(pSourceCard, m_lBlueMatchBonuses);
				RemoveAllFromList(pSourceCard, m_lGreenMatchBonuses);
				RemoveAllFromList(pSourceCard, m_lRedMatchBonuses);
				RemoveAllFromList(pSourceCard, m_lWhiteMatchBonuses);
				RemoveAllFromList(pSourceCard, m_lBlackMatchBonuses);
				RemoveAllFromList(pSourceCard, m_lLoyaltyMatchBonuses);

				RemoveAllFromList(pSourceCard, m_lBlueMatchBufferBonuses);
				RemoveAllFromList(pSourceCard, m_lGreenMatchBufferBonuses);
				RemoveAllFromList(pSourceCard, m_lRedMatchBufferBonuses);
				RemoveAllFromList(pSourceCard, m_lWhiteMatchBufferBonuses);
				RemoveAllFromList(pSourceCard, m_lBlackMatchBufferBonuses);
				RemoveAllFromList(pSourceCard, m_lLoyaltyMatchBufferBonuses);

				// The entry is dropped even for bonuses left in place, so those are no longer
				// tracked by card.
				m_dCardToMatchBonuses.Remove(pSourceCard);
			}
			// The intensity is flagged even when the card had no entry.
			OnChangedManaIntensity();
		}

		/// <summary>
		/// Removes a specific source card bonus from a given list
		/// </summary>
		private void RemoveAllFromList(Card pSourceCard, List<MatchBonus> lMatchBonuses)
		{
			if (pSourceCard != null)
			{
				// The loop iterates the map rather than lMatchBonuses, so removing from the list
				// inside it does not disturb enumeration.
				foreach (Card cardKey in m_dCardToMatchBonuses.Keys)
				{
					if(cardKey.Equals(pSourceCard))
					{
						List<MatchBonus> lBonusList = m_dCardToMatchBonuses[cardKey];
						foreach (MatchBonus bonus in lBonusList)
						{
							// Any card match bonus that is not maintained is now removed on death or leave from battlefield
							if (bonus.DurationType == MTGPQ.Data.MatchBonusType.Permanent && !bonus.Maintain)
							{
								// Removal is by reference and takes the first occurrence only; a
								// bonus not in this list is ignored.
								lMatchBonuses.Remove(bonus);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves all buffered bonuses into the main match bonus lists and empties the buffers
		/// </summary>
		public void AddBuffersToMainList()
		{
			// Entries are appended without re-sorting, so buffered entries follow the main ones,
			// and an override among them cuts off the sum taken from the end.
			m_lBlueMatchBonuses.AddRange(m_lBlueMatchBufferBonuses);
			m_lBlueMatchBufferBonuses.Clear();

			m_lGreenMatchBonuses.AddRange(m_lGreenMatchBufferBonuses);
			m_lGreenMatchBufferBonuses.Clear();

			m_lRedMatchBonuses.AddRange(m_lRedMatchBufferBonuses);
			m_lRedMatchBufferBonuses.Clear();

			m_lWhiteMatchBonuses.AddRange(m_lWhiteMatchBufferBonuses);
			m_lWhiteMatchBufferBonuses.Clear();

			m_lBlackMatchBonuses.AddRange(m_lBlackMatchBufferBonuses);
			m_lBlackMatchBufferBonuses.Clear();

			m_lLoyaltyMatchBonuses.AddRange(m_lLoyaltyMatchBufferBonuses);
			m_lLoyaltyMatchBufferBonuses.Clear();

			OnChangedManaIntensity();
		}

		/// <summary>
		/// Returns the total value of the match bonus based on what has been added to it
		/// </summary>
		public int GetMatchBonus(GemType eGemType)
		{
			switch (eGemType)
			{
				case GemType.Black:
					// A buffer starting with an override replaces the main list; otherwise both
					// sums are added. For example, main [2 override, 1] and buffer [1] give 1 + (1
					// + 2) = 4.
					return (HasOverride(m_lBlackMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lBlackMatchBufferBonuses)) : (GetMatchBonusFromList(m_lBlackMatchBufferBonuses) + GetMatchBonusFromList(m_lBlackMatchBonuses));
				case GemType.Blue:
					return (HasOverride(m_lBlueMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lBlueMatchBufferBonuses)) : (GetMatchBonusFromList(m_lBlueMatchBufferBonuses) + GetMatchBonusFromList(m_lBlueMatchBonuses));
				case GemType.Red:
					return (HasOverride(m_lRedMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lRedMatchBufferBonuses)) : (GetMatchBonusFromList(m_lRedMatchBufferBonuses) + GetMatchBonusFromList(m_lRedMatchBonuses));
				case GemType.White:
					return (HasOverride(m_lWhiteMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lWhiteMatchBufferBonuses)) : (GetMatchBonusFromList(m_lWhiteMatchBufferBonuses) + GetMatchBonusFromList(m_lWhiteMatchBonuses));
				case GemType.Green:
					return (HasOverride(m_lGreenMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lGreenMatchBufferBonuses)) : (GetMatchBonusFromList(m_lGreenMatchBufferBonuses) + GetMatchBonusFromList(m_lGreenMatchBonuses));
				case GemType.Planeswalker:
					return (HasOverride(m_lLoyaltyMatchBufferBonuses)) ? (GetMatchBonusFromList(m_lLoyaltyMatchBufferBonuses)) : (GetMatchBonusFromList(m_lLoyaltyMatchBufferBonuses) + GetMatchBonusFromList(m_lLoyaltyMatchBonuses));
				// Unknown gems count as 0.
				default:
					return 0;
			}
		}

		/// <summary>
		/// Returns a list of MatchBonus objects for a particular GemType
		/// The primary intention is to aggregate and calculate match bonus values from sets of
		/// objects created by individual cards
		/// </summary>
		public List<MatchBonus> GetMatchBonuses(GemType eGemType)
		{
			// A fresh list is built on each call, so callers may change it without touching the
			// pool.
			List<MatchBonus> eMatchBonuses = new List<MatchBonus>();
			switch (eGemType)
			{
				case GemType.Black:
					{
						if (!HasOverride(m_lBlackMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lBlackMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lBlackMatchBufferBonuses);
					}
					break;
				case GemType.Blue:
					{
						if (!HasOverride(m_lBlueMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lBlueMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lBlueMatchBufferBonuses);
					}
					break;
				case GemType.Red:
					{
						if (!HasOverride(m_lRedMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lRedMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lRedMatchBufferBonuses);
					}
					break;
				case GemType.White:
					{
						if (!HasOverride(m_lWhiteMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lWhiteMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lWhiteMatchBufferBonuses);
					}
					break;
				case GemType.Green:
					{
						if (!HasOverride(m_lGreenMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lGreenMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lGreenMatchBufferBonuses);
					}
					break;
				case GemType.Planeswalker:
					{
						if (!HasOverride(m_lLoyaltyMatchBufferBonuses))
						{
							eMatchBonuses.AddRange(m_lLoyaltyMatchBonuses);
						}
						eMatchBonuses.AddRange(m_lLoyaltyMatchBufferBonuses);
					}
					break;
				default:
					break;
			}

			return eMatchBonuses;
		}

		/// <summary>
		/// Determines if a set of MatchBonuses has an override value
		/// </summary>
		/// <param name="lMatchBonuses">List of bonuses to check for override</param>
		private bool HasOverride(List<MatchBonus> lMatchBonuses)
		{
			if (lMatchBonuses != null && lMatchBonuses.Count > 0)
			{
				// Only index 0 is examined, and the sort in AddBonusToList decides what lands
				// there.
				MatchBonus firstBonus = lMatchBonuses[0];
				return firstBonus.Override;
			}
			return false;
		}

		/// <summary>
		/// Calculates the sum of mana gems and depending on the item's override. Value is respected
		/// </summary>
		private int GetMatchBonusFromList(List<MatchBonus> lMatchBonuses)
		{
			int iMatchBonus = 0;

			// The sum runs from the end and stops after the first override, which is included. [5
			// override, 2, 3] gives 10, and [5 override, 2 override, 3] gives 5.
			for (int i = lMatchBonuses.Count - 1; i >= 0; i--)
			{
				MatchBonus bonus = lMatchBonuses[i];
				iMatchBonus += bonus.Value;
				if (bonus.Override) { break; }
			}

			return iMatchBonus;
		}

		/// <summary> 
		/// Match bonus intensity for each type. Returns a value from 0 to 1  
		/// </summary>
		public float GetManaIntensity(GemType eGemType)
		{
			if (m_bRequireUpdate) { UpdateManaIntensity(); }

			float fIntensity;
			if (m_dGemIntensity.TryGetValue(eGemType, out fIntensity))
			{
				return fIntensity;
			}

			// Planeswalker is not in m_vGemTypeIntensity, so it and any unknown gem get 0.5.
			return 0.5f;
		}

		void OnChangedManaIntensity()
		{
			m_bRequireUpdate = true;
		}

		void UpdateManaIntensity()
		{
			if (m_dGemIntensity == null)
			{
				m_dGemIntensity = new Dictionary<GemType, float>();
			}

			// The flag is cleared before recomputing, since GetMatchBonus does not set it again.
			m_bRequireUpdate = false;
			m_dGemIntensity.Clear();

			float fMin = float.MaxValue;
			float fMax = float.MinValue;

			foreach (GemType eGemType in m_vGemTypeIntensity)
			{
				float value = GetMatchBonus(eGemType);
				fMax = Mathf.Max(fMax, value);
				fMin = Mathf.Min(fMin, value);
			}

			// This is min-max scaling. With B2 U4 W6 G4 R2 the min is 2 and delta is 4, so Blue
			// gets 0.5 and White gets 1.
			float delta = fMax - fMin;

			foreach (GemType eGemType in m_vGemTypeIntensity)
			{
				float intensity;

				// When all values are equal, delta is 0 and every gem gets 0.5 instead of a
				// division by zero.
				if (delta == 0)
				{
					intensity = 0.5f;
				}
				else
				{
					float value = GetMatchBonus(eGemType);

					// "0" will be the lowest match bonus. "1" will be the highest
					intensity = (value - fMin) / delta;
				}

				m_dGemIntensity[eGemType] = intensity;
			}
		}

		/// <summary>
		/// Loyalty is left out, so it never shifts the min or max.
		/// </summary>
		static GemType[] m_vGemTypeIntensity = { GemType.Black, GemType.Blue, GemType.White, GemType.Green, GemType.Red };
	}
}
