using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Exile : CardStack
	{
		public static Exile Create()
		{
			GameObject go = new("Exile");
			return go.AddComponent<Exile>();
		}

		public override bool AddCard(Card card, StackPosition position = StackPosition.Last)
		{
			card.Location = LocationType.Exile;
			return base.AddCard(card, position);
		}
	}
}
