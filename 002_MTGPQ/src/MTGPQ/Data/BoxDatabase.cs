using System.Collections.Generic;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class BoxDatabase : MonoBehaviour, IBoxDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _boxes = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.BoxProducts);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _boxes.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public Entity GetBox(string id)
        {
            Entity box;
            if (!_boxes.TryGetValue(id, out box))
            {
                return null;
            }

            return box;
        }

        public void Reset()
        {

        }
    }
}
