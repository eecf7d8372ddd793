using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Graveyard : CardStack
	{
		public static Graveyard Create()
		{
			GameObject go = new("Graveyard");
			return go.AddComponent<Graveyard>();
		}

		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Graveyard;
			return base.AddCard(card, position);
		}

		public List<Creature> GetCreatures()
		{
			return GetChildComponents<Creature>();
		}
	}
}
