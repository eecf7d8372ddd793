using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Library : CardStack
	{
		public static Library Create()
		{
			GameObject go = new("Library");
			return go.AddComponent<Library>();
		}

		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Library;
			return base.AddCard(card, position);
		}

		/// <summary>
		/// True when the library holds fewer cards (matching the filter, if any) than asked for
		/// </summary>
		public bool ShouldReplenishLibrary(FilterData pFilter, int iCount, List<Card> lExcluded, AbilityEventData pAbilityEventData)
		{
			int iMatching = pFilter == null ? Count : FindCards(c => c.SatisfiesFilter(pFilter, pAbilityEventData)).Count;
			return iMatching < Mathf.Max(1, iCount);
		}

		/// <summary>
		/// True when at least iCount of the cards match the filter, seen from the source card's controller
		/// </summary>
		public static bool CardsMatchesFilter(List<Card> lCards, FilterData pFilter, Card pSourceCard, int iCount, AbilityEventData pAbilityEventData)
		{
			PlayerController pSourceController = pSourceCard != null ? pSourceCard.Controller : null;
			return lCards.FindAll(c => AbilityUtils.CheckCard(c, pFilter, pSourceController, pAbilityEventData)).Count >= iCount;
		}

		public int CountCardCopies(Card card)
		{
			return FindCards(c => c.StaticID == card.StaticID).Count;
		}
	}
}
