/*
 * Shows a mana count for one mana color, with a color image and a count label that can be legacy
 * Text, TextMeshPro or both.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;
using Solmevio.Utils;
using TMPro;

namespace MTGPQ.View {
    public class UGUIManaCountView : AutoReferenceMonoBehaviour {
        [SerializeField]
        private Image _colorImage;

        [SerializeField]
        private Text _countLabel;
        [SerializeField]
        private TextMeshProUGUI _countLabelPro;

        private int _count;

        public Image ColorImage { get { return _colorImage; } }

        public int Count {
            get { return _count; }
            // Setting Count updates every assigned label together, so Count = 3 shows "3" in each.
            // Callers never need to write the labels directly.
            set {
                _count = value;
                if (_countLabel != null) {
                    _countLabel.text = _count.ToString();
                }
                if(_countLabelPro != null) {
                    _countLabelPro.text = _count.ToString();
                }
            }
        }

        public ManaColor AssociatedColor { get; set; }
    }
}
