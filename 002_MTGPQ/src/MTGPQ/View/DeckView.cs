// Plain stand-in of a view: a deck of a deck list (no prefab/art/scene); it keeps its parameters and raises its button's event.
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
    public class DeckView : MonoBehaviour
    {
        private readonly UnityEvent _onDeckButtonClicked = new UnityEvent();

        public UnityEvent OnDeckButtonClicked
        {
            get { return _onDeckButtonClicked; }
        }

        public DeckViewParameters Parameters { get; private set; }
        public bool PlaneswalkerShown { get; private set; }
        public bool FavoriteDeckButtonEnabled { get; private set; }

        public void Setup(DeckViewParameters parameters)
        {
            Parameters = parameters;
            FavoriteDeckButtonEnabled = true;
        }

        public void ShowPlaneswalker(bool show)
        {
            PlaneswalkerShown = show;
        }

        public void DisableFavoriteDeckButton()
        {
            FavoriteDeckButtonEnabled = false;
        }

        // Shows its deck again: nothing is drawn here
        public void RefreshData()
        {
        }

        // Shows whether its deck is a favorite again: nothing is drawn here
        public void RefreshFavoriteDeckUI()
        {
        }
    }
}
