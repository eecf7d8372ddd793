using UnityEngine;

namespace MTGPQ.Controller
{
    // The deck editing screen's controller: only the edit state its callers open it in is written yet
    public class DeckEditController : MonoBehaviour
    {
        public enum EditState
        {
            ViewDeck,
        }
    }
}
