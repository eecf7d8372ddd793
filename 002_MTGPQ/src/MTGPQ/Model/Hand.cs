using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Hand : CardStack
	{
		public static Hand Create()
		{
			GameObject go = new("Hand");
			return go.AddComponent<Hand>();
		}

		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Hand;
			return base.AddCard(card, position);
		}
	}
}
