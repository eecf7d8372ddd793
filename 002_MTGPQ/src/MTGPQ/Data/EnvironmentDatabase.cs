using System.Collections.Generic;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class EnvironmentDatabase : MonoBehaviour, IEnvironmentDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _environments = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.Environments);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _environments.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public Entity GetEnvironment(string id)
        {
            Entity environment;
            if (!_environments.TryGetValue(id, out environment))
            {
                return null;
            }

            return environment;
        }

        public List<Entity> GetEnvironments()
        {
            return _environments.Values.ToList();
        }

        public void Reset()
        {

        }
    }
}
