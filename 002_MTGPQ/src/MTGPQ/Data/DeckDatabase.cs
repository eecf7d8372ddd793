/*
 * Keeps every deck entity from ResourcePaths.Decks keyed by id. GetDecks copies all of them into a
 * new list, and GetDeck looks one up by id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using MTGPQ.Service;

namespace MTGPQ.Data
{
	public class DeckDatabase : MonoBehaviour, IDeckDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

        public DeckDatabase()
        {
        }

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.Decks);
            db.Init(false, true);

            for (int iCount = 0; iCount < db.Entities.Count; ++iCount)
			{
				// A duplicate entity id makes Dictionary.Add throw, which leaves Initialized
				// false.
				_entity.Add(db.Entities[iCount].Id, db.Entities[iCount]);
			}

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetDecks()
        {
            // A fresh list each call, so callers can change it without affecting the stored decks.
            return _entity.Values.ToList();
        }

        public Entity GetDeck(string id)
        {
            Entity entity;

            if (!_entity.TryGetValue(id, out entity))
            {
                // Unlike the other databases, a missing deck is logged as an error before null is
                // returned.
                Debug.LogErrorFormat("Could not find deck with id <{0}>", id); 
                return null;
            }

            return entity;
        }

        public void Reset()
        {
        }

    }
}
