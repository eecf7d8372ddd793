/*
 * Shows one of two child groups for a tab's selected or unselected look, starting from the
 * inspector default in Awake, and raises an event on click.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.UI
{
    public class TabView : MonoBehaviour
    {
        [SerializeField] private bool _defaultSelected;
        [SerializeField] private GameObject _selectGroup;
        [SerializeField] private GameObject _unselectGroup;

        public UnityEvent OnTabClicked = new UnityEvent();

        void Awake()
        {
            SetSelected(_defaultSelected);
        }

        public void SetSelected(bool selected)
        {
            _selectGroup.SetActive(selected);
            _unselectGroup.SetActive(!selected);
        }

        /// <summary>
        /// Clicking does not change the selection itself, so a listener must call SetSelected.
        /// </summary>
        public void OnClicked()
        {
            OnTabClicked.Invoke();
        }
    }
}
