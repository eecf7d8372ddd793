/*
 * Loads plane entities from a serialized resource and keeps them keyed by Id for lookup.
 */
using System.Collections.Generic;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class PlaneDatabase : MonoBehaviour, IPlaneDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _planes = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.Planes);
            db.Init(makeImmutable: false, createReferencesByName: true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                // A repeated Id makes Add throw and halts loading.
                _planes.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public IEnumerable<Entity> GetPlanes()
        {
            // Returns the dictionary's live Values view, not a copy, so it reflects later changes.
            // Enumerating it while the dictionary changes throws.
            return _planes.Values;
        }

        public Entity GetPlane(string id)
        {
            Entity plane;
            if (!_planes.TryGetValue(id, out plane))
            {
                // Unknown ids return null instead of throwing.
                return null;
            }

            return plane;
        }

        public void Reset()
        {

        }
    }
}
