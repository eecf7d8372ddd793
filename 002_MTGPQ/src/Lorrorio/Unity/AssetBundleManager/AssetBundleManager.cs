using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;
using Lorrorio.Unity.AssetBundleManager.Promises;

namespace Lorrorio.Unity.AssetBundleManager
{
    // No asset bundles ship here: initializing has nothing to fetch and completes at once.
    public class AssetBundleManager : MonoBehaviour
    {
        public bool IsInitialized { get; private set; }

        public IEnumerator<IServiceRequestStatus> Init()
        {
            IsInitialized = true;
            yield return ServiceRequestStatus.Success;
        }

        /// <summary>
        /// No bundle holds the asset: the promise fails at once and the caller falls back to its local copy
        /// </summary>
        public GenericPromise<T> LoadAsset<T>(string sBundleName, string sAssetName) where T : Object
        {
            GenericPromise<T> promise = new GenericPromise<T>();
            promise.FailPromise("No asset bundle " + sBundleName);
            return promise;
        }

        public void Reset()
        {
            IsInitialized = false;
        }
    }
}
