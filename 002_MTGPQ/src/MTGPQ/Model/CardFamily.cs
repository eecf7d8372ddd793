/*
 * Wraps an entity's family data and turns its card ids into CardData through the card database the
 * first time GetCards is called, then keeps that list for later calls.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Model
{
	public class CardFamily
	{
		Entity m_pEntity;
		CardFamilyData m_pData;
		List<CardData> m_lCards;
		
		
		public CardFamily( Entity pEntity )
		{
			m_pEntity	= pEntity;
			m_pData		= pEntity.GetComponent<CardFamilyData>();
		}
		
		
		
		void InitFamilyCards()
		{
			if( m_lCards == null )
			{
				// Built only once; ids the database cannot find, or entities without CardData, are
				// skipped, so GetCards can be shorter than GetCardsIds.
				m_lCards = new List<CardData>( m_pData.Cards.Count );
				
				ICardDatabase pDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
				foreach(string card in m_pData.Cards)
				{
					Entity child	= pDB.GetCard(card);
					if (child == null) continue;	// We stripped it
					
					CardData data	= child.GetComponent<CardData>();
					if (data == null) continue;		// We stripped it
					
					m_lCards.Add(data);
				}
			}
		}
		
		
		public List<CardData> GetCards()
		{
			InitFamilyCards();
			return m_lCards;
		}
		
		public List<string> GetCardsIds()
		{
			// Returns the data's own id list, including ids that did not resolve to a card.
			return m_pData.Cards;
		}
	}
}
