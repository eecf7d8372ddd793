using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Effects
{
	public class MutatedEvergreen : EvergreenBase
	{
		// The cards mutated onto this one
		private List<Card> m_lMutationCards = new List<Card>();

		public int GetMutationCount()
		{
			return m_lMutationCards.Count;
		}

		public IEnumerable<Card> GetMutationCardsEnumerator()
		{
			return m_lMutationCards;
		}

		protected override void Awake()
		{
			base.Awake ();

			SetEvergreenType (EvergreenType.Mutated);
		}
	}
}
