/*
 * Shows or hides a promotion banner and sets its text. The currency section forwards its promotion
 * string here.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Core;
using MTGPQ.Model;
using MTGPQ.Events;

namespace MTGPQ.View
{
    public class UGUICurrencyPromotionView : MonoBehaviour
    {

        [SerializeField]
        private GameObject _root;

        [SerializeField]
        private Text _textPromotion;


        public void SetVisible(bool visible)
        {
            _root.SetActive(visible);
        }

        public void SetPromotionText(string promotionText)
        {
            _textPromotion.text = promotionText;
        }
    }
}
