/*
 * Sets up a starter pack entry for one currency. It hides the other currency's icon and fills the
 * amount and the localized title from the product's reward.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Localization;
using MTGPQ.Model;
namespace MTGPQ.View
{
    public class UGUIStarterPackCurrencyView : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _softCurrency;
        [SerializeField]
        private RectTransform _hardCurrency;

        [SerializeField]
        private Text _title;
        [SerializeField]
        private Text _currencyAmount;

        public void Initialize(Product bundle, bool isSoftCurrency)
        {
            // Only the other currency's object is deactivated; nothing here reactivates either
            // one.
            if (isSoftCurrency)
            {
                _hardCurrency.gameObject.SetActive(false);
                _currencyAmount.text = bundle.SoftCurrencyReward.ToString();
                _title.text = Localization.GetString("General_SoftCurrency");
            }
            else
            {
                _softCurrency.gameObject.SetActive(false);
                _currencyAmount.text = bundle.HardCurrencyReward.ToString();
                _title.text = Localization.GetString("General_HardCurrency");
            }
        }
    }
}
