/*
 * Adds booster-specific parts to the shared showcase item layout: an info button, a percentage
 * button, title and description texts, and a nested BoosterView. All are assigned in the Inspector
 * and handed out unchanged, the buttons through getter methods and the rest through read-only
 * properties, so callers can wire clicks and fill in text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIShowcaseBoosterView : UGUIShowcaseItemView
    {
        [SerializeField] private Button m_buttonInfo;
        [SerializeField] private Button m_buttonPercentage;
        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private TextMeshProUGUI _description;
        [SerializeField] private BoosterView _boosterView;

        /// <summary>
        /// Returns the serialized reference as is, so it is null if nothing was assigned in the
        /// Inspector.
        /// </summary>
        public Button GetButtonInfo()
        {
            return this.m_buttonInfo;
        }

        public Button GetButtonPercentage()
        {
            return this.m_buttonPercentage;
        }

        public TextMeshProUGUI Title
        {
            get
            {
                return _title;
            }
        }

        public TextMeshProUGUI Description
        {
            get
            {
                return _description;
            }
        }

        public BoosterView BoosterView
        {
            get
            {
                return _boosterView;
            }
        }
    }
}
