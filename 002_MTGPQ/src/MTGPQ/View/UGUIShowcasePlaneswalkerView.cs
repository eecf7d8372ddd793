/*
 * Adds a title text and an already-owned marker object to the shared showcase item layout, both
 * assigned in the Inspector and exposed through read-only properties.
 */
using UnityEngine;
using TMPro;

namespace MTGPQ.View
{
    public class UGUIShowcasePlaneswalkerView : UGUIShowcaseItemView
    {
        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private GameObject _alreadyOwnedMark;

        public TextMeshProUGUI Title
        {
            get
            {
                return _title;
            }
        }

        public GameObject AlreadyOwnedMark
        {
            get
            {
                return _alreadyOwnedMark;
            }
        }
    }
}
