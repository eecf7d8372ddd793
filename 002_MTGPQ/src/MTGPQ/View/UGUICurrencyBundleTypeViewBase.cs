/*
 * Base for store sections that keep a list of bundle views. Subclasses create each view under
 * _bundlesRoot in CreateIAPBundleView and add it to the list, which the lookups search by product
 * id. Promotion text is forwarded to the attached promotion view.
 */
using Lorrorio.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public abstract class UGUICurrencyBundleTypeViewBase : MonoBehaviour
    {
        [SerializeField]
        protected Transform _bundlesRoot;

        [SerializeField]
        protected ScrollRect _scrollView;

        protected List<UGUICurrencyBundleView> _bundleViews = new List<UGUICurrencyBundleView>();

        [SerializeField]
        protected UGUICurrencyPromotionView _promotionView;

        /// <summary>
        /// Returns the live list itself, so changes made by callers affect the lookups.
        /// </summary>
        public List<UGUICurrencyBundleView> BundleViews {
            get { return _bundleViews; }
        }

        /// <summary>
        /// Eases the vertical scroll position toward the bottom (0) with SmoothDamp, one step per
        /// frame, and stops once it is at or below 0.1. The velocity carried by ref across frames
        /// keeps the motion smooth.
        /// </summary>
        IEnumerator ScrollBundleToBottom()
        {
            var velocity = 0f;
            var smoothTime = 0.1f;
            while (_scrollView.verticalNormalizedPosition > 0.1f)
            {
                _scrollView.verticalNormalizedPosition = Mathf.SmoothDamp(_scrollView.verticalNormalizedPosition, 0f, ref velocity, smoothTime);
                yield return null;
            }
        }

        public void SetPromotionText(string promotion)
        {
            _promotionView.SetPromotionText(promotion);
        }

        public abstract UGUICurrencyBundleView CreateIAPBundleView();

        /// <summary>
        /// Returns the first view whose ProductId equals sku, or null if there is none.
        /// </summary>
        public UGUICurrencyBundleView GetIAPBundleView(string sku)
        {
            foreach (var bundle in _bundleViews)
            {
                if (bundle.ProductId == sku)
                {
                    return bundle;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match search as GetIAPBundleView; string.Equals and == compare strings the
        /// same way here.
        /// </summary>
        protected UGUICurrencyBundleView GetBundleSlotView(string id)
        {
            for(int i = 0; i < _bundleViews.Count; i++)
            {
                if(string.Equals(_bundleViews[i].ProductId, id))
                {
                    return _bundleViews[i];
                }
            }
            return null;
        }
    }
}
