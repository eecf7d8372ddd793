using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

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

        public void Reset()
        {
            IsInitialized = false;
        }
    }
}
