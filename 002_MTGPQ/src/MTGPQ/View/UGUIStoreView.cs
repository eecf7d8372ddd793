/*
 * Controls the store panel root and its hard-currency bundle view. The root is hidden on Awake and
 * only shown by InitAllBundles, which also creates the requested number of bundle entries.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Solmevio.Trigger;

namespace MTGPQ.View
{
    public class UGUIStoreView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _root;

        [SerializeField]
        private UGUIHardCurrencyBundleView _hardBundlesView;

        public UGUIHardCurrencyBundleView HardBundlesView
        {
            get { return _hardBundlesView; }
            set { _hardBundlesView = value; }
        }

        private void Awake()
        {
            _root.SetActive(false);
        }

        /// <summary>
        /// Creates exactly max bundle views; zero or a negative count creates none.
        /// </summary>
        private void InitBundles(UGUICurrencyBundleTypeViewBase bundlesView, int max)
        {
            for (int i = 0; i < max; ++i)
            {
                bundlesView.CreateIAPBundleView();
            }
        }

        public void InitAllBundles(int hardItemCount)
        {
            _root.SetActive(true);
            InitBundles(_hardBundlesView, hardItemCount);
        }

        /// <summary>
        /// Always returns the hard-currency bundle view.
        /// </summary>
        public UGUICurrencyBundleTypeViewBase GetCurrentView()
        {
            return _hardBundlesView;
        }

    }
}
