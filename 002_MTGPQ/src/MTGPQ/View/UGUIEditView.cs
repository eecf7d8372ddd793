// Plain stand-in of a view: the deck building screen's deck edit panel (no prefab/art/scene); shown and hidden at once, with no tween.
using System.Collections;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIEditView : MonoBehaviour
    {
        public IEnumerator Show()
        {
            gameObject.SetActive(true);
            yield break;
        }

        public IEnumerator Hide()
        {
            gameObject.SetActive(false);
            yield break;
        }
    }
}
