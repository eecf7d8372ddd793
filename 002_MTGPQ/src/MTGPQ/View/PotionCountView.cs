/*
 * Reuses the currency label logic to show the profile's remaining potion count instead of a
 * currency balance.
 */
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.View
{
    public class PotionCountView : BaseCurrencyView
    {
        public override int GetCurrency()
        {
            return ApplicationContextProxy.UserProfile.PotionsRemaining;
        }
    }
}
