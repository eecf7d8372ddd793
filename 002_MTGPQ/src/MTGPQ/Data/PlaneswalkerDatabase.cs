using System.Collections.Generic;
using System.Linq;
using MTGPQ.Service;
using MTGPQ.StaticData;
using UnityEngine;

namespace MTGPQ.Data
{
    public class PlaneswalkerDatabase : MonoBehaviour, IPlaneswalkerDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _planeswalkers = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            List<Entity> entities = PlaneswalkerSerializer.Load();

            for (int i = 0; i < entities.Count; ++i)
            {
                _planeswalkers.Add(entities[i].Id, entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public IEnumerable<Entity> GetAllPlaneswalkers()
        {
            return _planeswalkers.Values;
        }

        public IEnumerable<Entity> GetPlayablePlaneswalkers()
        {
            return _planeswalkers.Values.Where(entity => entity.GetComponent<PlaneswalkerData>().Playable);
        }

        // Every planeswalker of the game data
        public IEnumerable<Entity> GetPlaneswalkers()
        {
            return _planeswalkers.Values;
        }

        public Entity GetPlaneswalker(string id)
        {
            Entity planeswalker;
            if (!_planeswalkers.TryGetValue(id, out planeswalker))
            {
                return null;
            }

            return planeswalker;
        }

        public void Reset()
        {

        }
    }
}
