/*
 * Shows a bundle's bonus percentage and, when one is given, the previous reward amount, shifted
 * according to the new amount's digit count.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Localization;

namespace MTGPQ.View
{
        public class UGUIBundleBonusView : MonoBehaviour
        {
                [SerializeField]
                private GameObject _root;

                [SerializeField]
                private Text _textBonus;

                [SerializeField]
                private TMPro.TextMeshProUGUI _textLastAmount;


                public void SetVisible(bool visible)
                {
                        _root.SetActive(visible);
                }

                public void SetBonus(int bonusPercent, int lastRewardValue, int RewardValue)
                {
                        // The localized CurrencyShop_Bonus template receives the percentage as
                        // {0}.
                        _textBonus.text = string.Format(Localization.GetString("CurrencyShop_Bonus"),bonusPercent);
                        // A zero last value leaves the last-amount label as it was before this
                        // call.
                        if(lastRewardValue != 0)
                        {
                                _textLastAmount.text = lastRewardValue.ToString();
                                // The right margin grows 4 units per digit of RewardValue; for
                                // example, 1500 has 4 digits, giving 16.
                                _textLastAmount.margin = new Vector4(0, 0,RewardValue.ToString().Length*4,0) ;
                        }

                }
        }
}
