/*
 * Shows a product's price on a set of buttons, texts and loading objects. A null product disables
 * the buttons, hides the prices and loading objects, and removes this object's trigger events. A
 * product with any positive hard, soft or elite price, or any product once the IAP database is
 * loaded, shows its formatted price at once. Otherwise the buttons are disabled, loading is shown,
 * and the price is filled in by the OnIapDatabaseLoaded trigger. Null entries in the serialized
 * arrays are skipped.
 */
using UnityEngine;
using Solmevio.Trigger;
using UnityEngine.UI;
using MTGPQ.Utilities;
using MTGPQ.Context;
using MTGPQ.Model;

namespace MTGPQ.View
{
	public class UGUIStorePriceView : MonoBehaviour
	{
        [Header("UGUIStorePriceView")]
        [SerializeField] protected UnityEngine.UI.Button[]                  m_vButtons;
        [SerializeField] protected UnityEngine.UI.Text[]                    m_vTexts;
        [SerializeField] protected TMPro.TextMeshProUGUI[]                  m_vTextMeshPro;
        [SerializeField] protected GameObject[]                             m_vLoadingContent;
        protected Product                                                   m_pProduct;
        public void SetProduct(Product pProduct)
        {
            m_pProduct = pProduct;
            if(pProduct == null)
            {
                SetEnabled(false);
                SetLoadingVisible(false);
                RenrenorTriggerManager.RemoveEvent(this);
                return;
                
            }
            // True when at least one of the three currency prices is above zero; such a product
            // shows its price without waiting for the IAP database.
            bool bProductFree = pProduct.HardCurrencyPrice > 0 || pProduct.SoftCurrencyPrice > 0 || pProduct.EliteCurrencyPrice > 0;
            if (bProductFree || GameDatabaseUtils.IsIapDatabaseLoaded())
            {
                SetEnabled(true);
                SetPriceText(pProduct.FormattedPrice);
            }
            else
            {
                SetEnabled(false);
                // Removing before adding keeps repeated SetProduct calls from registering the
                // handler twice.
                RenrenorTriggerManager.RemoveEvent(GAME_TRIGGER_EVENTS.OnIapDatabaseLoaded, OnIapDatabaseLoaded);
                RenrenorTriggerManager.AddEvent(GAME_TRIGGER_EVENTS.OnIapDatabaseLoaded, OnIapDatabaseLoaded);
            }
        }
        /// <summary>
        /// Enabled makes the buttons interactable and shows the price texts. Disabled does the
        /// opposite and shows the loading objects in their place.
        /// </summary>
        protected void SetEnabled(bool bEnabled)
        {
            for(int i = 0; i < m_vButtons.Length; i++)
            {
                if(m_vButtons[i] != null)
                {
                    m_vButtons[i].interactable = bEnabled;
                }
            }
            for(int i = 0; i < m_vTexts.Length; i++)
            {
                if (m_vTexts[i] != null)
                {
                    m_vTexts[i].gameObject.SetActive(bEnabled);
                }
            }
            for (int i = 0; i < m_vTextMeshPro.Length; i++)
            {
                if (m_vTextMeshPro[i] != null)
                {
                    m_vTextMeshPro[i].gameObject.SetActive(bEnabled);
                }
            }
            SetLoadingVisible(!bEnabled);
        }
        protected void SetLoadingVisible(bool bEnabled)
        {
            for (int i = 0; i < m_vLoadingContent.Length; i++)
            {
                if (m_vLoadingContent[i] != null)
                {
                    m_vLoadingContent[i].SetActive(bEnabled);
                }
            }
        }
        protected void SetPriceText(string sText)
        {
            for(int i = 0; i < m_vTexts.Length; i++)
            {
                if(m_vTexts[i] != null)
                {
                    m_vTexts[i].text = sText;
                }
            }
            for (int i = 0; i < m_vTextMeshPro.Length; i++)
            {
                if (m_vTextMeshPro[i] != null)
                {
                    m_vTextMeshPro[i].text = sText;
                }
            }
        }
        /// <summary>
        /// Uses the product stored by SetProduct, then clears the reference.
        /// </summary>
        protected void OnIapDatabaseLoaded(RenrenorTriggerEvent pEvent)
        {
            SetEnabled(true);
            SetPriceText(m_pProduct.FormattedPrice);
            m_pProduct = null;
        }
    }
}
