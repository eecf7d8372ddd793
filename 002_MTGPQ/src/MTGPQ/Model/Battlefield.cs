using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// The cards a player has in play: its creatures and its supports, one stack each
	/// </summary>
	public class Battlefield : CoreMonoBehaviour
	{
		public class Zone : CardStack
		{
			public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
			{
				card.Location = LocationType.Battlefield;
				return base.AddCard(card, position);
			}
		}

		public Zone Creatures { get; private set; }
		public Zone Supports { get; private set; }

		public static Battlefield Create()
		{
			GameObject go = new("Battlefield");
			Battlefield pBattlefield = go.AddComponent<Battlefield>();
			pBattlefield.Creatures = new GameObject("Creatures").AddComponent<Zone>();
			pBattlefield.Creatures.transform.SetParent(go.transform);
			pBattlefield.Supports = new GameObject("Supports").AddComponent<Zone>();
			pBattlefield.Supports.transform.SetParent(go.transform);
			return pBattlefield;
		}

		public bool AddCard(Card card)
		{
			return card.IsSupport ? Supports.AddCard(card) : Creatures.AddCard(card);
		}

		public List<Card> GetCards()
		{
			List<Card> lCards = Creatures.GetCards();
			lCards.AddRange(Supports.GetCards());
			return lCards;
		}

		public List<Creature> GetCreatures()
		{
			return Creatures.GetChildComponents<Creature>();
		}
	}
}
