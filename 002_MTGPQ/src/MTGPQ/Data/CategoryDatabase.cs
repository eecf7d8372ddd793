using System.Collections.Generic;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class CategoryDatabase : MonoBehaviour, ICategoryDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _categories = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.ProductCategories);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _categories.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public Entity GetCategory(string id)
        {
            Entity category;
            if (!_categories.TryGetValue(id, out category))
            {
                return null;
            }

            return category;
        }

        public List<Entity> GetCategories()
        {
            return _categories.Values.ToList();
        }

        public void Reset()
        {

        }
    }
}
