/*
 * Fills a paged, snapping carousel with one panel per special offer and keeps the selected panel
 * in the middle of the row. ShowOffers instantiates a prefab chosen by each product's promotion
 * layout, tracks panels that carry the promotion child in _children, and selects the first. A
 * finished drag selects whichever panel the snap list reports as nearest. DoSelect waits for
 * snapping to stop, then calls Rebalance, which rotates sibling order around the selection and
 * recenters instantly.
 */
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Lorrorio.UI;
using MTGPQ.View;
using UnityEngine.UI;
using System.Linq;
using System.Collections;

namespace MTGPQ.Controller
{
    public class ShowSpecialOfferPopupController : Solmevio.Utils.AutoReferenceMonoBehaviour
    {
        [SerializeField] private GameObject l_ElementList;

        [Header ("ShowSpecialOfferPopupController")]
        [SerializeField]
        private ShowSpecialOfferPopupStateEventDispatcher
            m_pSpecialOfferEventDispatcher;

        /// <summary>
        /// Maps promotion layouts to prefabs; the first entry is the fallback when no layout
        /// matches.
        /// </summary>
        [SerializeField] private List<LayoutParameter> _layoutParameters;
        [SerializeField] private PagingDotsView _pagingDotView;
        [SerializeField] private GameObject _blockerOneElement;
        protected ShowSpecialOfferPopupParameters m_pParameters;

        /// <summary>
        /// Tracked panels in creation order. DoSelect and the paging dots use indices into this
        /// list, while Rebalance changes only sibling order, not this list.
        /// </summary>
        private List<GameObject> _children = new List<GameObject> ();
        /// <summary>
        /// Found in Start on the parent of the element list.
        /// </summary>
        private UISnapScrollList _snapScrollList;

        protected int _currentChildIndex = 0;

        public void ShowOffers (
            ShowSpecialOfferPopupParameters pParameters)
        {
            m_pParameters = pParameters;

            // Offers whose product has no store data are skipped; a panel without the promotion
            // child stays under the element list but is not tracked in _children.
            foreach (SpecialOfferData ad in pParameters.m_lOffers)
            {
                Entity epr = ApplicationContextProxy
                    .StaticDatabaseLocator
                    .Get<IProductDatabase> ()
                    .GetProduct (ad.Static_id);
                ProductStoreData psd =
                    epr.GetComponent<ProductStoreData> ();
                if (psd == null)
                {
                    continue;
                }
                GameObject _panel = Instantiate (
                    GetPrefab (psd.PromoLayout),
                    l_ElementList.transform,
                    false);
                ActivityLogWidgetMultiplePromotionChild apc = 
                    _panel
                    .GetComponent<ActivityLogWidgetMultiplePromotionChild> ();
                RectTransform tPanel =
                    _panel
                    .GetComponent<RectTransform> ();
                if (apc != null)
                {
                    apc.SetData (ad);
                    apc.LoadContent ();
                    _children.Add (_panel);
                    if (tPanel != null)
                    {
                        tPanel.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                    }
                }
            }
            // Dot visibility and count use the element list's child count, which includes
            // untracked panels.
            _pagingDotView.gameObject.SetActive (
                l_ElementList.GetComponent<RectTransform> ().childCount > 1);
            _pagingDotView.InitPageCount (
                    l_ElementList.GetComponent<RectTransform> ().childCount);

            StartCoroutine (DoSelect (0));
            if (_blockerOneElement != null)
            {
                // The blocker shows when at most one panel is tracked.
                _blockerOneElement.SetActive (_children.Count <= 1);
            }
        }

        private void Start ()
        {
            _snapScrollList =
                l_ElementList
                    .GetComponent<RectTransform> ()
                    .parent
                    .GetComponent<UISnapScrollList> ();
        }

        public void ClosePopup ()
        {
            m_pSpecialOfferEventDispatcher.TriggerEvent (
                ShowSpecialOfferPopupStateEvents.Close);
        }

        public void GoToVault ()
        {
            m_pSpecialOfferEventDispatcher.TriggerEvent (
                m_pParameters.vaultTriggerEventType);
        }

        private GameObject GetPrefab (WidgetPromotionLayout layout)
        {
            for (int i = 0; i < _layoutParameters.Count; i++)
            {
                if (_layoutParameters[i].LayoutType == layout)
                    return _layoutParameters[i].Prefab;
            }
            return _layoutParameters[0].Prefab;
        }

        /// <summary>
        /// Selects the tracked panel whose transform matches the nearest element reported by the
        /// snap list.
        /// </summary>
        public void OnEndDrag (BaseEventData eventData)
        {
            Transform trans;
            _snapScrollList.GetNearestElement (out trans);
            for (int i = 0; i < _children.Count; i++)
            {
                if (trans == _children[i].transform)
                {
                    StartCoroutine (DoSelect (i));
                }
            }
        }

        /// <summary>
        /// Wraps an out-of-range index to the other end, drops destroyed panels (Unity's null
        /// comparison) while adjusting the index, and waits for any snap to finish. It then records
        /// the selection, rebalances and updates the dots; with 3 panels, index 3 becomes 0 and -1
        /// becomes 2.
        /// </summary>
        private IEnumerator DoSelect (int index)
        {
            if (index >= _children.Count)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = _children.Count - 1;
            }
            while (_children[index] == null)
            {
                _children.RemoveAt (index);
                if (index < _currentChildIndex)
                {
                    index--;
                }
                if (index >= _children.Count)
                {
                    index = 0;
                }
                else if (index < 0)
                {
                    index = _children.Count - 1;
                }
            }
            while (_snapScrollList.IsSnapping)
            {
                yield return null;
            }
            _currentChildIndex = index;
            Rebalance();
            if (_pagingDotView != null)
            {
                _pagingDotView.SelectPage (_currentChildIndex);
            }
            yield return null;
        }

        /// <summary>
        /// Rotates siblings until the selected panel sits at the middle position. While it is past
        /// the target, the first child moves to the end; otherwise the last child moves to the
        /// front. The target is Count/2, minus 1 for even counts, so 4 panels give 1 and 5 give 2.
        /// </summary>
        public void Rebalance()
        {
            if (_children.Count == 0)
            {
                return;
            }
            if (_currentChildIndex > _children.Count)
            {
                return;
            }

            var middleIndex = _children.Count / 2;
            var parityModifier = _children.Count % 2 == 0 ? 1 : 0;
            var expectedMiddleObjIndex = middleIndex - parityModifier;

            // Move all objects from before last to end of the list
            // Move all objects from after first to the beginning
            // until we reach the expected index
            var expectedMiddleObj = _children[_currentChildIndex];
            var currentIndexForExpectedMiddle = expectedMiddleObj.transform.GetSiblingIndex();

            while (currentIndexForExpectedMiddle != expectedMiddleObjIndex)
            {
                if (currentIndexForExpectedMiddle > expectedMiddleObjIndex)
                {
                    l_ElementList
                        .GetComponent<RectTransform> ()
                        .GetChild(0).SetAsLastSibling();
                }
                else if (currentIndexForExpectedMiddle < expectedMiddleObjIndex)
                {
                    l_ElementList
                        .GetComponent<RectTransform> ()
                        .GetChild(
                            l_ElementList
                            .GetComponent<RectTransform> ().childCount - 1
                            ).SetAsFirstSibling();
                }
                
                currentIndexForExpectedMiddle = expectedMiddleObj.transform.GetSiblingIndex();
            }
            // Layout is rebuilt before centering so the snap list reads the rotated positions.
            Canvas.ForceUpdateCanvases();
            _snapScrollList.CenterOnElementInstant(expectedMiddleObj.transform as RectTransform);
        }
    }
}
