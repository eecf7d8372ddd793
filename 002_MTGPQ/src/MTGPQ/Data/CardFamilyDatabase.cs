/*
 * Reads the entities at ResourcePaths.CardFamiliy and keeps only those that carry a CardFamilyData
 * component, in their stored order. GetCardFamilies hands out that stored list itself, so it is
 * null until Initialize has run and a caller's changes to it are seen by every later caller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;

namespace MTGPQ.Data
{
	public class CardFamilyDatabase : MonoBehaviour, ICardFamilyDatabase
    {
        public bool Initialized { get; private set; }

        private List<Entity> m_lCardFamilies;
        
        public CardFamilyDatabase()
        {

        }

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            DB database = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.CardFamiliy);
            database.Init(false, true);

            m_lCardFamilies = new List<Entity>();

            for (int iCount = 0; iCount < database.Entities.Count; ++iCount)
            {
                Entity entity = database.Entities[iCount];

                // Entities without CardFamilyData are dropped here; for example, 10 entities of
                // which 7 have the component give a list of 7.
                CardFamilyData cardFamilyData = entity.GetComponent<CardFamilyData>();
                if (cardFamilyData != null)
                {
                    m_lCardFamilies.Add(entity);
                }
            }

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }
		
        public List<Entity> GetCardFamilies()
        {
            return m_lCardFamilies;
        }
        
		public void Reset()
		{
		}
	}
}
