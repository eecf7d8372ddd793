/*
 * Picks an IPurchaseService for the running platform the first time Instance is read and keeps it
 * for later reads.
 */
using UnityEngine;

namespace Lorrorio.IAP
{
    public class PurchaseService
    {
        private static IPurchaseService _instance;

        public static IPurchaseService Instance
        {
            get
            {
                if (_instance == null)
                {
                    Lorrorio.Unity.BuildTools.StoreId storeId = Lorrorio.Unity.BuildTools.BuildInfo.AppStoreId;

                    switch (Application.platform)
                    {
                        // Android always gets the Google service, whatever store ID the build has.
                        case RuntimePlatform.Android:
                            _instance = new GooglePurchaseService();
                            break;
                        case RuntimePlatform.IPhonePlayer:
                            _instance = new ApplePurchaseService();
                            break;                            
                        case RuntimePlatform.WindowsEditor:
                        case RuntimePlatform.OSXEditor:
                            _instance = new MockPurchaseService();
                            break;
                    }
                }

                // On a platform not listed, _instance stays null, so this returns null and the
                // switch runs again on each later read.
                return _instance;
            }
        }
    }
}
