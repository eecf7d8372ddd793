using System.Collections.Generic; 
using System.Collections;
using Lorrorio.GST;

namespace Lorrorio.IAP
{
    /// <summary>
    /// Every field is a string, including Price, so compare prices numerically only after parsing.
    /// </summary>
    public struct SkuInfo
    {
        public string Sku;
        public string Type;
        public string Price;
        /// <summary>
        /// Held apart from Price, so it can carry display formatting.
        /// </summary>
        public string FormattedPrice;
        public string Title;
        public string Description;
        public string CurrencyCode;
    }

	/// <summary>
	/// Results come back through callbacks, not return values, and every onComplete gets a
	/// ResultStatus first. In RestorePurchases the onPurchase callback gets only a list of
	/// PurchaseInfo, with no status.
	/// </summary>
	public interface IPurchaseService
	{
        /// <summary>
        /// Use this method to initialize the Store. Normally calls should only be made after initializing the backend and setup the openIAB options
        /// </summary>
        /// <param name="onComplete"></param>
		void Initialize(System.Action<ResultStatus> onComplete);


		/// <summary>
		/// Queries the inventory.
		/// </summary>
		/// <param name="skus">Skus.</param>
		/// <param name="onComplete">On complete.</param>
        void QueryInventory(string[] skus, System.Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete);

		/// <summary>
		/// Purchase the specified sku and onComplete.
		/// </summary>
		/// <param name="sku">Sku.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="developerPayload">Developer payload.</param>
		/// <param name="sOldSku">S old sku.</param>
		void Purchase(string sku, System.Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "", string sOldSku = "");
        
        /// <summary>
        /// Consume the purchase for the specified sku.
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="onComplete"></param>
        void ConsumeProduct(string sku, System.Action<ResultStatus, PurchaseInfo> onComplete);

        /// <summary>
        /// Restores the purchases without updating the product details
        /// </summary>
        /// <param name="onComplete"></param>
        /// <param name="onPurchase"></param>
        void RestorePurchases(System.Action<ResultStatus> onComplete, System.Action<List<PurchaseInfo>> onPurchase);
	}
}
