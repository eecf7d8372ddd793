/*
 * Builds the list of subscription plan product views. Start sets the store-rules text for the
 * platform and starts LoadContent as a coroutine. LoadContent clears the list and waits for the
 * network purchase service request to finish. It then creates one prefab view for each returned
 * product, fills it with the product and the user's VIP data, and parents it under the list root
 * in product order. The loading flag stays true while that coroutine runs and can be read through
 * IsLoadingContent. Finishing a promotion purchase reloads the list, and the restore button starts
 * a manual purchase restore.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using TMPro;
using MTGPQ.Model;
using MTGPQ.View;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using MTGPQ.Utilities;


namespace MTGPQ.Controller
{
    public class SubscriptionPlansController : MonoBehaviour
    {
        [SerializeField]
        private UGUISubscriptionPlansListView _listView;

        [SerializeField]
        private GameObject m_pSampleProductPrefab;

        [SerializeField]
        private TextMeshProUGUI m_textStoreRules;

        private List<UGUISubscriptionPlanProductView> m_lProductsView = new List<UGUISubscriptionPlanProductView>();
        private List<Product> m_lProducts;
        private bool m_bIsLoadingContent;

        void Start() 
        {
            if (m_textStoreRules != null)
            {
                // The iPhone player gets the Apple text, and every other platform gets the Android
                // text.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    m_textStoreRules.text = Lorrorio.Localization.Localization.GetString("Subscription_Vault_Details_Apple");
                }
                else
                {
                    m_textStoreRules.text = Lorrorio.Localization.Localization.GetString("Subscription_Vault_Details_Android");
                }
            }
            StartCoroutine(LoadContent());   
        }

        public IEnumerator LoadContent()
        {
            m_bIsLoadingContent = true;

            _listView.Clean<UGUISubscriptionPlanProductView>();
            m_lProductsView.Clear();

            IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> oRequest = NetworkPurchaseService.GetSubscriptionPlanProducts();
            // Yielding the request through StartCoroutine waits until it finishes, and Current
            // then holds its last status, whose payload is read below.
            yield return StartCoroutine(oRequest);

            m_lProducts = oRequest.Current.Payload.ToList();
            Vip userVIP = ApplicationContextProxy.UserProfile.Vip;

            for (int i = 0; i < m_lProducts.Count; ++i)
            {
                Product product = m_lProducts[i];
                GameObject pNewView = Instantiate(m_pSampleProductPrefab); 

                UGUISubscriptionPlanProductView view = pNewView.GetComponent<UGUISubscriptionPlanProductView>();
                view.LoadContent(product);
                view.LoadUserVip(userVIP);
                m_lProductsView.Add(view);

                view.transform.SetParent(_listView.ListRoot, false);
                // The sibling index keeps the view order the same as the product list order, so
                // product 2 goes at index 2 under the list root.
                view.transform.SetSiblingIndex(i);
            }

            m_bIsLoadingContent = false;
        }

        public bool IsLoadingContent()
        {
            return m_bIsLoadingContent;
        }

        public void OnFinishedPromotionPurchaseFlow()
        {
           StartCoroutine(LoadContent());
        }

        public void OnClickRestore()
        {
            Debug.Log("OnClickRestore");
            GameUtility.ManualRestorePurchases();
        }
    }
}
