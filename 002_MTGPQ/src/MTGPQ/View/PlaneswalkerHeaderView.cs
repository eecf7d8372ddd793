// Plain stand-in of a view: the header of a planeswalker's information (no prefab/art/scene); it keeps what it is set up with.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class PlaneswalkerHeaderView : MonoBehaviour
    {
        public Planeswalker Planeswalker { get; private set; }
        public Deck Deck { get; private set; }

        public void Setup(Planeswalker planeswalker, Deck deck)
        {
            Planeswalker = planeswalker;
            Deck = deck;
        }
    }
}
