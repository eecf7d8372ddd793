/*
 * Shows the list of planes for selection, with a fullscreen pager of series built once from the
 * user's progression. Choosing a plane shows the back button, plays _onSelectPlane and raises
 * OnSelectPlaneEvent. Paging the series raises OnSelectSeriesEvent with the series at the clamped
 * page index. SetSeries must run before the pager changes index, since _series is filled there.
 * The arrows, back button and blocker are optional, and each method that uses one checks it for
 * null first.
 */
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Plane = MTGPQ.Model.Plane;

namespace MTGPQ.View
{
    public class UGUIPlaneSelectionView : MonoBehaviour
    {
        /// <summary>
        /// Assigned from outside. OnPlaneSelected and OnSeriesIndexChanged raise events on it.
        /// </summary>
        public IPlaneEventDispatcher                EventDispatcher                 = null;
        public UISelectionList                      SelectionList                   = null;
        
        [SerializeField]
        private UGUIFullscreenView                  _seriesView                     = null;
        
        [SerializeField]
        private GameObject                          _seriesViewPrefab               = null;
        
        [SerializeField]
        [ShowName]
        private TweenGroup                          _onSelectPlane                  = null;        

        /// <summary>
        /// Filled by the first SetSeries call, in the same order as the pages built from it.
        /// </summary>
        private List<SeriesData>                    _series                         = null;
        private bool                                _seriesInitialized              = false;
        
        [SerializeField]
        [ShowName]
        private TweenGroup                          _onSeriesChange                 = null;

        [SerializeField]
        private UIDragToControlTween                _dragTween                      = null;
        [SerializeField]
        private GameObject                          _upArrow                        = null;
        [SerializeField]
        private GameObject                          _downArrow                      = null;
        [SerializeField]
        private GameObject                          _backButton                     = null;
        
        [SerializeField]
        private GameObject                          m_pListButtonBlocker            = null;

        /// <summary>
        /// Starting layout: the up arrow is shown, and the down arrow and back button are hidden.
        /// </summary>
        private void Start()
        {
            SelectionList.OnItemSelected.AddListener(OnPlaneSelected);
            _seriesView.OnIndexChange.AddListener(OnSeriesIndexChanged);

            if(_upArrow != null)
            {
                _upArrow.SetActive(true);
            }

            if (_downArrow != null)
            {
                _downArrow.SetActive(false);
            }

            if (_backButton != null)
            {
                _backButton.SetActive(false);
            }
        }

        private void OnPlaneSelected(object data)
        {
            ShowBackButton(true);
            _onSelectPlane.PlayGroup();
            // A payload that is not a Plane is forwarded as null.
            EventDispatcher.OnSelectPlaneEvent.Invoke(data as Plane);
        }

        private void OnSeriesIndexChanged()
        {
            // Clamps the page index into the series list. With 3 series, an index of -1 becomes 0
            // and an index of 5 becomes 2.
            int idx = _seriesView.CurrentIndex;
            if (idx < 0)
            {
                idx = 0;
            }
            if (idx >= _series.Count)
            {
                idx = _series.Count - 1;
            }
            EventDispatcher.OnSelectSeriesEvent.Invoke(_series[idx].SerieType);
        }

        /// <summary>
        /// Clears the list before replacing its contents with planes. It then returns each item's
        /// UGUIPlaneSelectionItemView in list order, with null for an item that lacks that
        /// component.
        /// </summary>
        public List<UGUIPlaneSelectionItemView> Show(List<Plane> planes, bool playTween = true)
        {
            if(playTween)
            {
                //fake tween to get from unlocked state to past state
                _onSelectPlane.ReverseAll();
                _onSelectPlane.PlayGroup();
                _onSelectPlane.ReverseAll();
            }
            
            gameObject.SetActive(true);
            SelectionList.Clear();
            SelectionList.Replace(planes);
            
            return SelectionList.GetItems().
                             Select(p => p.GetComponent<UGUIPlaneSelectionItemView>()).
                             ToList();
        }

        /// <summary>
        /// Indices at or beyond the child count are ignored.
        /// </summary>
        public void ReorderChildToLastSibling(int childIndex)
        {
            if (SelectionList.ListRoot.childCount > childIndex)
            {
                SelectionList.ListRoot.GetChild(childIndex).SetAsLastSibling();
            }
        }

        public void Hide()
        {
            SelectionList.Hide();         

            _seriesView.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Only the first call builds the pages, so currentSeries chooses the starting page only
        /// then. A series type not in the list starts at page 0. Later calls just reactivate the
        /// pager and may reset its drag sensitivity.
        /// </summary>
        public void SetSeries(SeriesType currentSeries, bool resetDragSensitivity = false)
        {
            if (!_seriesInitialized)
            {
                _series = ApplicationContextProxy.UserProfile.Progression.GetSeries();
                int currentIndex = _series.FindIndex((series) => series.SerieType == currentSeries);
                if(currentIndex < 0)
                {
                    currentIndex = 0;
                }

                List<GameObject> list = new List<GameObject>();
                foreach (SeriesData series in _series)
                {
                    GameObject toAdd = Instantiate(_seriesViewPrefab);
                    toAdd.transform.SetParent(_seriesView.HiddenRoot, false); //not great behaviour but dealing with some proper issues by doing this
                    
                    UGUISeriesSelectionItemView view = toAdd.GetComponent<UGUISeriesSelectionItemView>();
                    if(view != null)
                    {                        
                        // Background art is requested only for series that have a background name.
                        // The title is set from TitleLocKey in either case.
                        if(!string.IsNullOrEmpty(series.Background))
                        {
                            ArtManager.RequestRawImageSprite(series.Background, view.SeriesBackground, Constants.kBackgroundSubPath + series.Background, null);
                        }

                        view.SetName(series.TitleLocKey);
                    }

                    list.Add(toAdd);
                }

                _seriesView.Show(list, currentIndex, false);
                _seriesInitialized = true;                
            }

            _seriesView.gameObject.SetActive(true);

            if (resetDragSensitivity)
            {
                _seriesView.ResetDragSensitivity();
            }
        }

        public TweenGroup OnSeriesChange { get { return _onSeriesChange; } }
        public UGUIFullscreenView SeriesView { get { return _seriesView; } }

        /// <summary>
        /// Going up completes the drag tween at 1 and going down completes it at 0. Nothing happens
        /// when no drag tween is assigned.
        /// </summary>
        public void OnShowSeriesArrowClicked(bool goingUp)
        {
            if(_dragTween != null)
            {
                if (goingUp)
                {
                    _dragTween.CompleteTween(1);
                }
                else
                {
                    _dragTween.CompleteTween(0);
                }
            }
        }

        /// <summary>
        /// Acts only when both arrows are assigned, and then shows exactly one of them.
        /// </summary>
        public void AlternateButtonArrows(bool showUp)
        {
            if (_upArrow != null && _downArrow != null)
            {
                _upArrow.SetActive(showUp);
                _downArrow.SetActive(!showUp);
            }
        }

        public void ShowBackButton(bool value)
        {
            if (_backButton != null)
            {
                _backButton .SetActive(value);
            }
        }

        /// <summary>
        /// The blocker is active exactly when the buttons should not be interactable.
        /// </summary>
        public void SetButtonsInteractable(bool bInteractable)
        {
            if (m_pListButtonBlocker != null)
            {
                m_pListButtonBlocker.SetActive(!bInteractable);
            }
        }
    }
}
