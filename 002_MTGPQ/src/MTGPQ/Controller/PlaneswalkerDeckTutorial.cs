// Plain stand-in: the planeswalker decks screen's tutorial (no prefab/art/scene); its popups are not written.
using UnityEngine;

namespace MTGPQ.Controller
{
    public class PlaneswalkerDeckTutorial : MonoBehaviour
    {
    }
}
