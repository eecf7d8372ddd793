/*
 * Fills in one item of the series selection list: SetName writes the localized series name into
 * the label, and the background image is exposed for callers to set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// View utilisée pour les items de la sélection des séries
    /// </summary>
    public class UGUISeriesSelectionItemView : MonoBehaviour
    {
        #region SeriaizeFields

        [SerializeField]
        private TextMeshProUGUI _nameLabel;
        [SerializeField]
        private RawImage _seriesBackground;

        #endregion SeriaizeFields

        #region Getter/Setter

        /// <summary>
        /// Read-only access so callers can assign the series image themselves.
        /// </summary>
        public RawImage SeriesBackground
        {
            get { return _seriesBackground; }
        }

        #endregion Getter/Setter

        #region Methods

        public void SetName(string name)
        {
            // The passed name is used as a localization key, not shown as it is.
            _nameLabel.text = Lorrorio.Localization.Localization.GetString(name);
        }

        #endregion Methods
    }
}
