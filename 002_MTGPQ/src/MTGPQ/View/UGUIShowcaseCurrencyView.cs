/*
 * Adds a currency icon and a bonus icon to the shared showcase item layout, exposing both
 * Inspector-assigned references through read-only properties.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIShowcaseCurrencyView : UGUIShowcaseItemView
    {
        [SerializeField] private Image _currencyIcon;

        [SerializeField] private RawImage m_imageBonusIcon;

        public Image CurrencyIcon
        {
            get
            {
                return _currencyIcon;
            }
        }

        public RawImage BonusIcon
        {
            get
            {
                return m_imageBonusIcon;
            }
        }
    }
}
