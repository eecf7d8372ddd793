/*
 * Exposes the serialized AssetBundleManager's Init coroutine as a service request. It reports
 * Active while Init runs, then forwards Init's final status. The factory wraps a lambda, so each
 * created request starts a new Init enumeration.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Service.Generic;
using UnityEngine;
using Lorrorio.Unity.AssetBundleManager;

namespace MTGPQ.Service
{
    public class InitializeAssetBundleManagerService : MonoBehaviour, IService
    {
        [SerializeField]
        private AssetBundleManager _assetBundleManager;

        public IEnumerator<IServiceRequestStatus> InitializeAssetBundleManager()
        {
            var init = _assetBundleManager.Init();
            while (init.MoveNext())
            {
                yield return ServiceRequestStatus.Active;
            }
            // After the loop, Current holds Init's last yielded value, which becomes this
            // request's result.
            yield return init.Current;
        }

        public IServiceRequestFactory InitializeAssetBundleManagerFactory()
        {
            return ServiceRequestFactory.CreateFactory(
                () => this.InitializeAssetBundleManager()
            );
        }
    }
}
