/*
 * Shows a card in the showcase with a title, a type icon, an already-owned marker and a row of
 * color markers. Only SetColor does work: it builds that row from a ManaData, making one prefab
 * copy for each color that ManaUtilities.GetCardColors returns.
 */
using Lorrorio.Core.Extensions;
using MTGPQ.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIShowcaseCardView : UGUIShowcaseItemView
    {
        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private Image _typeIcon;
        [SerializeField] private Transform _colorRoot;
        [SerializeField] private GameObject _colorPrefab;
        [SerializeField] private GameObject _AlreadyOwnedMark;

        public TextMeshProUGUI Title
        {
            get
            {
                return _title;
            }
        }

        public Image TypeIcon
        {
            get
            {
                return _typeIcon;
            }
        }

        public GameObject AlreadyOwnedMark
        {
            get
            {
                return _AlreadyOwnedMark;
            }
        }

        public void SetColor(ManaData manaData)
        {
            _colorRoot.DestroyAllChildrenImmediate();
            var colors = ManaUtilities.GetCardColors(manaData);
            foreach (var color in colors)
            {
                // The prefab must carry UGUIDeckColorView and RectTransform components, because
                // both are fetched from each copy below.
                var newDeckColor = Instantiate(_colorPrefab);
                newDeckColor.GetComponent<UGUIDeckColorView>().SetDeckColor(color);
                var rectTransform = newDeckColor.GetComponent<RectTransform>();
                // Passing false keeps the prefab's local position, rotation and scale under the
                // new parent instead of its world placement.
                rectTransform.SetParent(_colorRoot, false);
            }
        }
    }
}
