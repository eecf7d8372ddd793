/*
 * Supplies in-app purchase prices for development. It waits for the product database to load, then
 * builds display prices from each product's revenue. Currency code and numeric price are fixed
 * values.
 */
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;
using System.Linq;

namespace MTGPQ.Data
{
    public class IAPDevDatabase : MonoBehaviour, IIAPDatabase
    {
        private bool _initialized;

        private readonly Dictionary<string, string> _formattedPrice = new Dictionary<string, string>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            // Clearing first lets Initialize run again without Add throwing on SKUs it already
            // holds.
            _formattedPrice.Clear();

            _initialized = false;

            var productDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();

            var currentStatus = ServiceRequestStatus.Active;

            while (!productDatabase.Initialized) yield return currentStatus;

            // SKUs and revenues are filtered separately: null SKUs and zero revenues are dropped
            // from their own arrays.
            var skus =
                productDatabase.GetAllProductIAPCostData()
                    .Select(x => x.Sku)
                    .Where(x => x != null)
                    .ToArray();

            var prices =
                 productDatabase.GetAllProductIAPCostData()
                    .Select(x => x.Revenue)
                    .Where(x => x != 0.0)
                    .ToArray();

            // Pairs the two arrays by position and stops at the shorter one. A revenue of 4.99
            // becomes "4.99$" under a culture that uses a dot separator.
            for (var i = 0; i < skus.Length && i < prices.Length; i++)
            {
                _formattedPrice.Add(skus[i], prices[i] + "$");
            }

            _initialized = true;

            yield return ServiceRequestStatus.Success;
        }

        public bool Initialized { get { return _initialized; } }

        public string GetFormattedPrice(string sku)
        {
            string formattedPrice = null;
            // Returns null when the sku is null, initialization has not finished, or the sku has
            // no price.
            if (sku != null && _initialized && _formattedPrice.TryGetValue(sku, out formattedPrice))
                return formattedPrice;

            return formattedPrice;
        }

        public string GetCurrencyCode(string sku)
        {
            // Always reports "USD", whatever sku is given.
            return "USD";
        }

        public double GetCurrencyPrice(string sku)
        {
            // Always 0, for every sku.
            return 0;
        }

        public void Reset()
        {

        }

        public bool IsLoaded()
        {
            // Always reports loaded, even before Initialize has run.
            return true;
        }
    }
}
