using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;

namespace MTGPQ.Model
{
    // A category of the vault (booster store): a category entity of the static data; its products are the
    // products tagged with the category's id, loaded once the product database is ready.
    public class ProductCategory
    {
        private readonly Entity _entity;
        private readonly List<Product> _products = new List<Product>();

        public ProductCategory(Entity entity)
        {
            _entity = entity;
            CoroutineHelper.Instance.StartCoroutine(LoadProducts());
        }

        public string Id
        {
            get { return _entity.Id; }
        }

        public bool ProductsLoaded { get; private set; }

        // Its products can be bought, not only claimed
        public bool Purchasable
        {
            get { return _products.Exists(p => p.IsIAP || p.SoftCurrencyPrice > 0 || p.HardCurrencyPrice > 0 || p.EliteCurrencyPrice > 0); }
        }

        public List<Product> GetProducts()
        {
            return _products;
        }

        public string GetLocalizedName()
        {
            return Localization.GetString(_entity.Name);
        }

        private IEnumerator LoadProducts()
        {
            StaticDatabaseLocator databases = ApplicationContextProxy.StaticDatabaseLocator;
            IProductDatabase productDatabase = databases.Get<IProductDatabase>();
            while (!productDatabase.Initialized)
            {
                yield return null;
            }
            IIAPDatabase iapDatabase = databases.Get<IIAPDatabase>();
            IBoxDatabase boxDatabase = databases.Get<IBoxDatabase>();
            IBoosterDatabase boosterDatabase = databases.Get<IBoosterDatabase>();
            foreach (Entity product in productDatabase.GetProductsByTag(_entity.Id))
            {
                _products.Add(new Product(iapDatabase, boxDatabase, boosterDatabase, product));
            }
            ProductsLoaded = true;
        }

        // The player may buy one of its products
        public bool IsAccessible()
        {
            return _products.Exists(p => p.IsAccessible());
        }
    }
}
