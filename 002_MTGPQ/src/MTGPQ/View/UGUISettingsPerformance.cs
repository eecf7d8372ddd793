/*
 * Wires a power-saving toggle to the PerformanceSettingsService from the service locator. Awake
 * fetches the service, Start copies its state to the toggle, and the handler writes changes back.
 */
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUISettingsPerformance : MonoBehaviour
    {
        public Toggle m_togglePowerSaving;

        private PerformanceSettingsService m_pService;

        private void Awake()
        {
            m_pService = ApplicationContextProxy.ServiceLocator.Get<PerformanceSettingsService>();
        }

        void Start()
        {
            if (m_pService != null)
            {
                if (m_togglePowerSaving != null)
                {
                    m_togglePowerSaving.isOn = m_pService.IsPowerSaving();
                }
            }
        }

        /// <summary>
        /// OnEnable runs after Awake, so the lookup has already happened here. Without the service
        /// the whole object hides itself.
        /// </summary>
        private void OnEnable()
        {
            if(m_pService == null)
            {                
                gameObject.SetActive(false);
            }
        }

        public void OnTogglePowerSaving(bool value)
        {
            if(m_pService != null)
            {
                m_pService.SetPowerSaving(value);
            }
        }
    }
}
