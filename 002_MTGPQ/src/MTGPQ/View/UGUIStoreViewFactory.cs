/*
 * A singleton factory that clones the hard-currency bundle prefab under a given parent and returns
 * its bundle view component.
 */
using Lorrorio.Core;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Solmevio.Trigger;
using MTGPQ.Context;

namespace MTGPQ.View
{
	public class UGUIStoreViewFactory : SingletonBehaviour<UGUIStoreViewFactory>
	{
        #region member fields

        [SerializeField]
        private GameObject prefabIAPBundleHard;

        #endregion

        #region protected methods

        
        /// <summary>
        /// SetParent keeps the world position by default, so scale and local position are reset
        /// afterwards. A null parent puts the object at the scene root.
        /// </summary>
        private void ReparentUIObject(GameObject obj, Vector3 position, Transform parent = null)
        {
            var t = obj.transform;
            t.SetParent(parent);
            t.localScale = Vector3.one;
            t.localPosition = position;
        }

        #endregion

        #region public methods

        public UGUICurrencyBundleView CreateIAPBundleHardView(Transform parent)
        {
            // The clone is placed at the parent's local origin with unit scale. The return value
            // is null if the prefab has no UGUICurrencyBundleView.
            var go = GameObject.Instantiate(prefabIAPBundleHard);
            ReparentUIObject(go, Vector3.zero, parent);
            return go.GetComponent<UGUICurrencyBundleView>();
        }

        #endregion

    }
}
