using System.Collections.Generic;
using MTGPQ.AI;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// The AI's choice of a card of its hand to cast (contexts of a HandContextFactory); a card is tried once a turn, so a cast that fails is not tried again and again
	public class CardCastResolver : DecisionTicker, ICardCastResolver
	{
		private HashSet<Card> _castCards = new HashSet<Card>();

		public bool Execute()
		{
			MakeDecision();
			return Selection.IsValid;
		}

		public bool WasCast(Card pCard)
		{
			return _castCards.Contains(pCard);
		}

		public void OnCast(Card pCard)
		{
			_castCards.Add(pCard);
		}

		public void ClearCastCards()
		{
			_castCards.Clear();
		}
	}
}
