/*
 * Builds an in-memory card table keyed by entity id from the id list returned by
 * CollectionSerializer.GetCardList(), loading each card with its own CardSerializer. Initialize
 * does all the loading before its single Success status, so callers can use GetCard, GetCards and
 * GetCardIds as soon as that status appears. Loaded and Initialized both mirror the same flag,
 * which is set once the loop has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Utilities;
using MTGPQ.Service;

namespace MTGPQ.Data
{
    public class CardDatabase : MonoBehaviour, ICardDatabase
    {
        private bool _loaded;
        /// <summary>
        /// Keyed by the Id of each loaded entity rather than by the requested id; a second card
        /// with the same Id makes Dictionary.Add throw and stops the load.
        /// </summary>
        private readonly Dictionary<string, Entity> _cards = new Dictionary<string, Entity>();

        public bool Loaded { get { return _loaded; } }
        public bool Initialized { get { return _loaded; } }

        public CardDatabase()
        {
        }

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            LoadAllCards();

            yield return ServiceRequestStatus.Success;
        }

        public IEnumerable<Entity> GetCards()
        {
            return _cards.Values;
        }

        public IEnumerable<string> GetCardIds()
        {
            return _cards.Keys;
        }

        public Entity GetCard(string id)
        {
            Entity obj = null;

            // An unknown id leaves obj at null, so callers get null rather than an exception.
            _cards.TryGetValue(id, out obj);

            return obj;
        }

        private void LoadAllCards()
        {
            List<string> cardIDs = CollectionSerializer.GetCardList();
            for (int iCount = 0; iCount < cardIDs.Count; ++iCount)
            {
                string sCardId = cardIDs[iCount];
                
                CardSerializer serializer = new CardSerializer();
                // Only the first status the load enumerator yields is read. A null status is
                // logged and skipped, and a state other than Success or Error leaves the card out
                // without any log.
                var loadTask = serializer.LoadEntityFromFileAsync(sCardId);
                loadTask.MoveNext();
                var status = loadTask.Current;
                if(status == null)
                {
                    Debug.LogError("Error loading card: " + sCardId);
                    continue;
                }
                if (status.State == ServiceRequestStatusState.Success)
                {
                    Entity entity = status.Payload as Entity;
                    _cards.Add(entity.Id, entity);
                }
                else if (status.State == ServiceRequestStatusState.Error)
                {
                    Debug.LogError("[CardDatabase] card loading error: " + status.Error);
                }                
            }
            _loaded = true;
        }        

        public void Reset()
        {
            // nothing to do because card database is set in stone
        }
    }
}
