/*
 * Loads guild icon entities from a JSON resource and keeps them keyed by Id for single or bulk
 * lookup. Loading uses ThriftHelper's JSON reader rather than SerializationFrontEnd.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Serialization;
using MTGPQ.Service;
using UnityEngine;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;
using System.Linq;

namespace MTGPQ.Data
{
    public class GuildIconDatabase : MonoBehaviour, IGuildIconDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = ThriftHelper.DeserializeFromJSONFile<DB>(ResourcePaths.GuildIcons);
            db.Init(makeImmutable: false, createReferencesByName: true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                // A repeated Id makes Dictionary.Add throw and stops initialization.
                _entity.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetIcons()
        {
            // Returns a fresh list, so later changes to it do not touch the stored icons.
            return _entity.Values.ToList();
        }

        public Entity GetIcon(string id)
        {
            Entity entity;
            if (!_entity.TryGetValue(id, out entity))
            {
                // Unknown ids give null rather than an exception.
                return null;
            }
            return entity;
        }

        public void Reset()
        {

        }
    }
}
