/*
 * Base layout for the showcase entries in this code: holds the Inspector-assigned count text and
 * icon image and exposes them read-only, and subclasses add type-specific parts.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIShowcaseItemView : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _count;
        [SerializeField] private RawImage _icon;

        public TextMeshProUGUI Count
        {
            get
            {
                return _count;
            }
        }

        public RawImage Icon
        {
            get
            {
                return _icon;
            }
        }
    }
}
