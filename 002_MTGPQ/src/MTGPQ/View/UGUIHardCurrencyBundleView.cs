/*
 * Creates hard-currency bundle views through the store view factory, parenting each under the
 * bundles root and adding it to the list searched by product id.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Core;
namespace MTGPQ.View
{
    public class UGUIHardCurrencyBundleView : UGUICurrencyBundleTypeViewBase
    {
       public override UGUICurrencyBundleView CreateIAPBundleView()
        {
            var slot = SingletonBehaviour<UGUIStoreViewFactory>.Instance.CreateIAPBundleHardView(_bundlesRoot);
            _bundleViews.Add(slot);
            return slot;
        }
    }
}
