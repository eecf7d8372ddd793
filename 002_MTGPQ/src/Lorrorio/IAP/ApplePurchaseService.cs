// Plain stand-in of the Apple App Store purchase service: no app store here, so nothing is ever paid nor owned.
using System;
using System.Collections.Generic;
using Lorrorio.GST;

namespace Lorrorio.IAP
{
    public class ApplePurchaseService : IPurchaseService
    {
        public void Initialize(Action<ResultStatus> onComplete)
        {
            onComplete(ResultStatus.Success);
        }

        public void QueryInventory(string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
        {
            onComplete(ResultStatus.Success, new List<SkuInfo>(), new List<PurchaseInfo>());
        }

        public void Purchase(string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "", string sOldSku = "")
        {
            onComplete(ResultStatus.Failure, null);
        }

        public void ConsumeProduct(string sku, Action<ResultStatus, PurchaseInfo> onComplete)
        {
            onComplete(ResultStatus.Failure, null);
        }

        public void RestorePurchases(Action<ResultStatus> onComplete, Action<List<PurchaseInfo>> onPurchase)
        {
            onPurchase(new List<PurchaseInfo>());
            onComplete(ResultStatus.Success);
        }
    }
}
