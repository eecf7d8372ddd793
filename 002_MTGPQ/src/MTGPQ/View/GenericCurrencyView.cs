using MTGPQ.Data;
using UnityEngine;
using MTGPQ.Game;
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
