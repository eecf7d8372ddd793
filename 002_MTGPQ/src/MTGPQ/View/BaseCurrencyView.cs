/*
 * Shows an integer from the user profile in whichever of two text components is assigned: a
 * TextMeshPro label, a legacy UI Text, or both. Subclasses pick the number by overriding
 * GetCurrency. The label is refreshed on Start, on every enable, and whenever the profile's
 * currency object raises OnInfoUpdated. The subscription made in Start is removed in OnDestroy.
 */
using UnityEngine;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
    public abstract class BaseCurrencyView : MonoBehaviour
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI _text;

        [SerializeField]
        private UnityEngine.UI.Text _text2;

        public abstract int GetCurrency();

        #region MonoBehaviour

        /// <summary>
        /// Runs when the component is added or reset in the editor, filling both fields from
        /// components on the same object; a missing component leaves its field null.
        /// </summary>
        void Reset()
        {
            _text = GetComponent<TMPro.TextMeshProUGUI>();
            _text2 = GetComponent<UnityEngine.UI.Text>();
        }

        private void Start()
        {
            ApplicationContextProxy.UserProfile.Currency.OnInfoUpdated +=
                OnCurrencyUpdated;
            OnCurrencyUpdated();
        }

        private void OnEnable()
        {
            OnCurrencyUpdated();
        }

        void OnDestroy()
        {
            // Unsubscribes only while the proxy still exists, so destroying the view after the
            // application context is gone does not touch it.
            if (ApplicationContextProxy.Exists)
            {
                ApplicationContextProxy.UserProfile.Currency.OnInfoUpdated -=
                    OnCurrencyUpdated;
            }
        }
        #endregion

        private void OnCurrencyUpdated()
        {
            if (_text != null && ApplicationContextProxy.UserProfile.Currency != null)
                _text.text = string.Format("{0}", GetCurrency());

            if (_text2 != null && ApplicationContextProxy.UserProfile.Currency != null)
                _text2.text = string.Format("{0}", GetCurrency());
        }
    }
}
