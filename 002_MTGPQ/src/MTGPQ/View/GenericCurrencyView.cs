/*
 * Shows the user profile's balance for the currency type chosen in the inspector, using
 * BaseCurrencyView's refresh logic.
 */
using MTGPQ.Data;
using UnityEngine;
namespace MTGPQ.View
{
    public class GenericCurrencyView : BaseCurrencyView
    {
        [SerializeField]
        CurrencyType _currency;

        public override int GetCurrency()
        {
            return ApplicationContextProxy.UserProfile.Currency.GetCurrency(_currency);
        }
    }
}
