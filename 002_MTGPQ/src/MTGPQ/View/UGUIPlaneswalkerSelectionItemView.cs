// Plain stand-in of a view: a planeswalker of the planeswalker list (no prefab/art/scene); it shows the planeswalker of its list item.
using Lorrorio.UI;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerSelectionItemView : MonoBehaviour
    {
        [SerializeField]
        private Button _triggerButton;

        public Button TriggerButton
        {
            get { return _triggerButton; }
        }

        public Planeswalker Planeswalker { get; private set; }

        // Shows its list item's planeswalker again
        public void RefreshData()
        {
            Planeswalker = GetComponent<UISelectionListItem>().data as Planeswalker;
        }
    }
}
