/*
 * Stands in for a real store by answering every purchase call at once with success, and defines
 * the purchase records that store services return. QueryInventory builds its SKU list from the
 * product cost data in the static database, not from the requested SKUs. Each callback runs
 * synchronously inside the call, before the method returns. The purchase info classes form a
 * hierarchy: Android-based records add an item type and token, and Google, Amazon and Apple
 * records add store-specific receipt fields.
 */
using Lorrorio.GST;
using System;
using System.Collections.Generic;

namespace Lorrorio.IAP
{
    public class MockPurchaseService : IPurchaseService
    {   
        public void Initialize(Action<ResultStatus> onComplete)
        {
            onComplete(ResultStatus.Success);
        }

        /// <summary>
        /// Only the length of skus is used, as the list's starting capacity, so the returned
        /// inventory is the same whatever SKUs are asked for.
        /// </summary>
        public void QueryInventory(string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
        {
            List<SkuInfo> wholeInventory = new List<SkuInfo>(skus.Length);
            List<PurchaseInfo> userInventory = new List<PurchaseInfo>();

            IEnumerator<MTGPQ.Data.ProductIAPCostData> productIAPCostDataIterator = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.IProductDatabase>().GetAllProductIAPCostData().GetEnumerator();
            // Keyed by SKU, so when two cost entries share a SKU, the later one wins and each SKU
            // appears once.
            Dictionary<string, MTGPQ.Data.ProductIAPCostData> productIAPCostDataDict = new Dictionary<string, MTGPQ.Data.ProductIAPCostData>();

            while (productIAPCostDataIterator.MoveNext())
            {
                productIAPCostDataDict[productIAPCostDataIterator.Current.Sku] = productIAPCostDataIterator.Current; 
            } 

            foreach (KeyValuePair<string, MTGPQ.Data.ProductIAPCostData> skuProductIAPCostDataPair in productIAPCostDataDict)
            {
                // Given a Revenue of 4.99 under an en-US culture, FormattedPrice is "$4.99" and
                // Price is "4.99". "C2" takes its currency symbol from the current culture, while
                // CurrencyCode stays "USD" whatever that culture is.
                wholeInventory.Add(
                    new SkuInfo()
                    {
                        Sku = skuProductIAPCostDataPair.Key,
                        FormattedPrice = skuProductIAPCostDataPair.Value.Revenue.ToString("C2"),
                        CurrencyCode = "USD",
                        Price = skuProductIAPCostDataPair.Value.Revenue.ToString()
                    }
                );
            }

            // The user inventory list is never filled, so no owned purchases are reported.
            onComplete(ResultStatus.Success, wholeInventory, userInventory);
        }

        /// <summary>
        /// The payload and old SKU are ignored, and the returned record carries only the SKU.
        /// </summary>
        public void Purchase(string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "", string sOldSku = "")
        {
            PurchaseInfo purchaseInfo = new PurchaseInfo();
            purchaseInfo.Sku = sku;
            onComplete(ResultStatus.Success, purchaseInfo);
        }

        public void ConsumeProduct(string sku, Action<ResultStatus, PurchaseInfo> onComplete)
        {
            PurchaseInfo purchaseInfo = new PurchaseInfo();
            purchaseInfo.Sku = sku;
            onComplete(ResultStatus.Success, purchaseInfo);
        }

        /// <summary>
        /// onPurchase is never called, so no purchases are restored.
        /// </summary>
        public void RestorePurchases(Action<ResultStatus> onComplete, Action<List<PurchaseInfo>> onPurchase)
        {
            onComplete(ResultStatus.Success);
        }
    } 
   
    public class PurchaseInfo
    {
        public string Sku;
    }

    public class AndroidPurchaseInfo : PurchaseInfo
    {
        public string ItemType;
        public string Token;
    }

    public class GooglePurchaseInfo : AndroidPurchaseInfo
    {
        public string OrderId;
        public string PackageName;
        public long PurchaseTime;
        public int PurchaseState;
        public string DeveloperPayload;
        public string OriginalJson;
        public string Signature;
        public string Receipt;
    }

    public class AmazonPurchaseInfo : AndroidPurchaseInfo
    {
        public string SubscriptionEndDate;
    }

    public class ApplePurchaseInfo : PurchaseInfo
    {        
        public bool Restored;
        public string Receipt;
        public string TransactionId;
    }
}
