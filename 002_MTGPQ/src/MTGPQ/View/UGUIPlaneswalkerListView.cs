/*
 * Shows a list of planeswalkers in a UISelectionList, reports picks through
 * OnPlaneswalkerSelected, and scrolls the list to the chosen item. ShowPlaneswalkerList fills the
 * list and keeps each item's view in _views so UpdatePlaneswalkerInfos can refresh them later.
 * SelectedPlaneswalker holds the transform of the chosen item. Both PlaneswalkerSelected and
 * SetCurrentPlaneswalker set it, and CenterOnCurrentPlaneswalker reads it when Show starts the
 * centering coroutine. Update keeps the list object active only while it has a selection.
 */
using Lorrorio.Core;
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// UnityEvent subclass whose listeners receive the Planeswalker involved.
    /// </summary>
    public class OnShowAlternateFormEvent : UnityEngine.Events.UnityEvent<Planeswalker>
    {
    }

    public class OnHideAlternateFormEvent : UnityEngine.Events.UnityEvent<Planeswalker>
    {
    }

    public class UGUIPlaneswalkerListView : MonoBehaviour
    {
        [SerializeField]
        protected UISelectionList _selectionList;

        protected Transform SelectedPlaneswalker;
        protected Planeswalker CurrentPlaneswalker;

        public SelectPlaneswalkerEvent OnPlaneswalkerSelected = new SelectPlaneswalkerEvent();

        private readonly List<UGUIPlaneswalkerSelectionItemView> _views = new List<UGUIPlaneswalkerSelectionItemView>();

        private Coroutine _centerCoroutine;

        private void Start()
        {
            // Paired with the removal in OnDestroy so the list holds no handler for a destroyed
            // view.
            _selectionList.OnItemSelected.AddListener(PlaneswalkerSelected);
        }

        private void OnDestroy()
        {
            _selectionList.OnItemSelected.RemoveListener(PlaneswalkerSelected);
        }

        protected virtual void Update()
        {
            if (_selectionList == null)
                return;

            // When a current planeswalker is set but the list has no selection, the current
            // planeswalker is cleared and the list is hidden. Once a selection appears, the list
            // is shown again.
            if (CurrentPlaneswalker != null && _selectionList.GetSelectedItem() == null)
            {
                CurrentPlaneswalker = null;
                _selectionList.gameObject.SetActive(false);
            }
            else if (!_selectionList.gameObject.activeSelf && _selectionList.GetSelectedItem() != null)
                _selectionList.gameObject.SetActive(true);
        }

        public virtual void ShowPlaneswalkerList(List<Planeswalker> planeswalkers)
        {
            // Cleared before Replace so _views holds only views for the new items.
            _views.Clear();
            _selectionList.Replace(planeswalkers);
            List<UISelectionListItem> items = _selectionList.GetItems();
            foreach (UISelectionListItem item in items)
            {
                UGUIPlaneswalkerSelectionItemView view = item.GetComponent<UGUIPlaneswalkerSelectionItemView>();
                _views.Add(view);
                // Adds a view even when the item lacks the component, so _views may hold nulls.
                // UpdatePlaneswalkerInfos skips them.
                Button button = view.TriggerButton;
                if (null != button)
                {
                    EventTrigger trigger = button.GetComponent<EventTrigger>();

                    // The button is off for the whole drag, so letting go after scrolling does not
                    // count as a click. EndDrag turns it back on. Each button needs an
                    // EventTrigger component.
                    EventTrigger.Entry beginDrag = new EventTrigger.Entry();
                    beginDrag.eventID = EventTriggerType.BeginDrag;
                    beginDrag.callback.AddListener((eventData) => { button.enabled = false; });
                    trigger.triggers.Add(beginDrag);

                    EventTrigger.Entry endDrag = new EventTrigger.Entry();
                    endDrag.eventID = EventTriggerType.EndDrag;
                    endDrag.callback.AddListener((eventData) => { button.enabled = true; });
                    trigger.triggers.Add(endDrag);

                    // A click hides the list and reports CurrentPlaneswalker rather than the
                    // clicked item's data.
                    button.onClick.AddListener(HidePlaneswalkerList);
                }
            }
        }

        public void ClearPlaneswalkerList()
        {
            _views.Clear();
            _selectionList.Replace(new List<Planeswalker>());
        }

        public void HidePlaneswalkerList()
        {
            // Deactivates this view's own object, not just the list. The event gets
            // CurrentPlaneswalker, which may be null.
            gameObject.SetActive(false);
            OnPlaneswalkerSelected.Invoke(CurrentPlaneswalker);
        }

        protected void PlaneswalkerSelected(object data)
        {
            SelectedPlaneswalker = _selectionList.GetSelectedItem();
            // Data that is not a Planeswalker is forwarded as null.
            Planeswalker selectedPlaneswalker = data as Planeswalker;
            OnPlaneswalkerSelected.Invoke(selectedPlaneswalker);
        }

        public void Show()
        {
            // Runs on the shared CoroutineHelper. The handle is kept so Hide can stop it there.
            _centerCoroutine = CoroutineHelper.Instance.StartCoroutine(CenterOnCurrentPlaneswalker());
        }

        public void Hide()
        {
            if (_centerCoroutine != null)
            {
                CoroutineHelper.Instance.StopCoroutine(_centerCoroutine);
                _centerCoroutine = null;
            }
        }

        public IEnumerator CenterOnCurrentPlaneswalker()
        {
            // Ends at once if the list is inactive. Otherwise it waits frame by frame until the
            // snap scroll list is active, then centers on SelectedPlaneswalker.
            if (_selectionList.gameObject.activeInHierarchy)
            {
                while (_selectionList != null && _selectionList.GetComponent<UISnapScrollList>() != null && !_selectionList.GetComponent<UISnapScrollList>().IsActive())
                    yield return null;
                if (_selectionList != null && _selectionList.GetComponent<UISnapScrollList>() != null)
                    _selectionList.GetComponent<UISnapScrollList>().CenterOnElement(SelectedPlaneswalker as RectTransform);
            }
        }

        public virtual void SetCurrentPlaneswalker(Planeswalker planeswalker)
        {
            // If the planeswalker has no item, SelectedPlaneswalker keeps its previous transform,
            // but CurrentPlaneswalker still changes.
            if (_selectionList.GetItem(planeswalker) != null)
                SelectedPlaneswalker = _selectionList.GetItem(planeswalker).transform;
            CurrentPlaneswalker = planeswalker;
        }

        public Planeswalker GetCurrentPlaneswalker()
        {
            return CurrentPlaneswalker;
        }

        public virtual void UpdatePlaneswalkerInfos()
        {
            for(int i = 0; i < _views.Count; i++)
            {
                if(null != _views[i])
                {
                    _views[i].RefreshData();
                }
            }
        }
    }
}
