// Plain stand-in of a view: the planeswalker decks screen's detail of a planeswalker (no prefab/art/scene); it keeps the planeswalker
// shown, whether it is visible and how its controller shows it again.
using System;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class PlaneswalkerDetailView : MonoBehaviour
    {
        public Action Refresh;
        public bool Visible;
        public Planeswalker Planeswalker;
    }
}
