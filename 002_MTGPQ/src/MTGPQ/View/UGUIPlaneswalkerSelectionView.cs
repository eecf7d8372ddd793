// Plain stand-in of a view: the deck screens' planeswalker carousel (no prefab/art/scene); it lists the planeswalkers as its base does
// and keeps whether it takes input and whether its deck button was pressed.
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerSelectionView : UGUIPlaneswalkerListView
    {
        public IPlaneswalkerEventDispatcher EventDispatcher;

        public bool InputsEnabled { get; private set; }
        public bool DeckClicked { get; private set; }

        public void EnableInputs(bool enable)
        {
            InputsEnabled = enable;
        }

        // Selects the planeswalker's item, as a tap on it does
        public void SelectPlaneswalker(Planeswalker planeswalker)
        {
            UISelectionListItem item = _selectionList.GetItem(planeswalker);
            if (item != null)
            {
                _selectionList.SelectItem(item);
            }
        }

        public void OnDeckClick()
        {
            DeckClicked = true;
        }
    }
}
