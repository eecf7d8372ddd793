// Plain stand-in of a view: the planeswalker decks screen's list of the chosen planeswalker's decks (no prefab/art/scene); it keeps the decks shown.
using System.Collections.Generic;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class DeckListView : MonoBehaviour
    {
        public Planeswalker Planeswalker { get; private set; }
        public List<Deck> Decks { get; private set; }

        public void Show(Planeswalker planeswalker)
        {
            Planeswalker = planeswalker;
            RefreshData();
        }

        // Reads the planeswalker's decks again
        public void RefreshData()
        {
            Decks = Planeswalker != null ? Planeswalker.GetAllDecks(false) : new List<Deck>();
        }
    }
}
