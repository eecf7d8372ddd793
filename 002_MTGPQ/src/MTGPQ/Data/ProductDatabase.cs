using System.Collections.Generic;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class ProductDatabase : MonoBehaviour, IProductDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _products = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.Products);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _products.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public Entity GetProduct(string id)
        {
            Entity product;
            if (!_products.TryGetValue(id, out product))
            {
                return null;
            }

            return product;
        }

        public Entity GetProductBySku(string sku)
        {
            foreach (Entity product in _products.Values)
            {
                ProductIAPCostData cost = product.GetComponent<ProductIAPCostData>();
                if (cost != null && cost.Sku == sku)
                {
                    return product;
                }
            }

            return null;
        }

        public List<Entity> GetProducts()
        {
            return _products.Values.ToList();
        }

        public List<string> GetProductIds()
        {
            return _products.Keys.ToList();
        }

        public IEnumerable<Entity> GetProductsByTag(string tag)
        {
            return _products.Values.Where(product => product.Tags != null && product.Tags.Contains(tag));
        }

        public IEnumerable<ProductIAPCostData> GetAllProductIAPCostData()
        {
            return _products.Values.Select(product => product.GetComponent<ProductIAPCostData>()).Where(cost => cost != null);
        }

        public void Reset()
        {

        }
    }
}
