using System.Collections.Generic;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class BoosterDatabase : MonoBehaviour, IBoosterDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _boosters = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.BoosterProducts);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _boosters.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public Entity GetBooster(string id)
        {
            Entity booster;
            if (!_boosters.TryGetValue(id, out booster))
            {
                return null;
            }

            return booster;
        }

        public IEnumerable<Entity> GetBoostersByTag(string tag)
        {
            return _boosters.Values.Where(booster => booster.Tags != null && booster.Tags.Contains(tag));
        }

        public void Reset()
        {

        }
    }
}
