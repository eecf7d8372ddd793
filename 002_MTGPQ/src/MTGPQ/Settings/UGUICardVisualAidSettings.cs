/*
 * Settings panel that binds three grouped toggles to the card visual aid type held by
 * CardVisualAidSettings. On enable it registers the toggles, turns on the one for the stored type
 * and shows its description. Only after that does it attach listeners, so restoring the state does
 * not save anything. Each listener acts only when its toggle turns on: it saves the type, flushes
 * PlayerPrefs, updates the description and reports the mode to MixpanelManager. On disable the
 * listeners are removed before the toggles are cleared, and the settings reference is dropped so
 * the next enable fetches it again.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Settings
{
    public class UGUICardVisualAidSettings : MonoBehaviour
    {
        #region EXPOSED
        [SerializeField] private ToggleGroup m_pToggleGroup;
        [SerializeField] private Text m_pCardVisualAidDescription;

        [Header("Toggles")]
        [SerializeField] private Toggle m_pToggleAuto;
        [SerializeField] private Toggle m_pToggleStepByStep;
        [SerializeField] private Toggle m_pToggleOff;
        #endregion

        #region PRIVATE
        private CardVisualAidSettings m_pCardVisualAidSettings;        
        #endregion

        #region PUBLIC METHODS
      
        #region Unity lifecycle
        protected virtual void OnEnable()
        {
            // With switch-off disallowed, one of the three toggles always stays on while the group
            // is active.
            m_pToggleGroup.allowSwitchOff = false;
            m_pToggleGroup.RegisterToggle(this.m_pToggleAuto);
            m_pToggleGroup.RegisterToggle(this.m_pToggleStepByStep);
            m_pToggleGroup.RegisterToggle(this.m_pToggleOff);

            if(m_pCardVisualAidSettings == null)
                m_pCardVisualAidSettings = ApplicationContextProxy.ServiceLocator.Get<CardVisualAidSettings>();

            CardVisualAidType pCardVisualAidType = m_pCardVisualAidSettings.GetCardVisualAidType();
            LocalizedText pLocalizedText = null;
            switch (pCardVisualAidType)
            {
                // Although listed first, the default case only catches values other than
                // StepByStep and Off, so Auto and any unrecognised type both select the Auto
                // toggle.
                default:
                    this.m_pToggleAuto.isOn = true;
                    this.m_pToggleGroup.NotifyToggleOn(this.m_pToggleAuto);
                    pLocalizedText = m_pToggleAuto.GetComponentInChildren<LocalizedText>();
                    break;
                case CardVisualAidType.StepByStep:
                    this.m_pToggleStepByStep.isOn = true;
                    this.m_pToggleGroup.NotifyToggleOn(this.m_pToggleStepByStep);
                    pLocalizedText = m_pToggleStepByStep.GetComponentInChildren<LocalizedText>();
                    break;
                case CardVisualAidType.Off:
                    this.m_pToggleOff.isOn = true;
                    this.m_pToggleGroup.NotifyToggleOn(this.m_pToggleOff);
                    pLocalizedText = m_pToggleOff.GetComponentInChildren<LocalizedText>();
                    break;
            }

            UpdateDescription(pLocalizedText);

            this.m_pToggleAuto.onValueChanged.AddListener(OnAutoActivated);
            this.m_pToggleStepByStep.onValueChanged.AddListener(OnStepByStepActivated);
            this.m_pToggleOff.onValueChanged.AddListener(OnOffActivated);
        }

        protected virtual void OnDisable()
        {
            this.m_pToggleAuto.onValueChanged.RemoveListener(OnAutoActivated);
            this.m_pToggleStepByStep.onValueChanged.RemoveListener(OnStepByStepActivated);
            this.m_pToggleOff.onValueChanged.RemoveListener(OnOffActivated);

            // The listeners were removed above, so clearing the toggles here does not trigger
            // saves or tracking.
            this.m_pToggleGroup.SetAllTogglesOff();
            this.m_pToggleGroup.UnregisterToggle(this.m_pToggleAuto);
            this.m_pToggleGroup.UnregisterToggle(this.m_pToggleStepByStep);
            this.m_pToggleGroup.UnregisterToggle(this.m_pToggleOff);

            m_pCardVisualAidSettings = null;
        }
        #endregion

        #region Listeners
        void OnAutoActivated(bool bActivated)
        {
            if (bActivated)
            {
                m_pCardVisualAidSettings.SaveCardVisualAidType(CardVisualAidType.Auto, true);
                // Flushes pending PlayerPrefs writes to storage right after the type is saved.
                PlayerPrefs.Save();
                LocalizedText pLocalizedText = m_pToggleAuto.GetComponentInChildren<LocalizedText>();
                UpdateDescription(pLocalizedText);

                SingletonBehaviour<MixpanelManager>.Instance.TrackVisualCardAidMode(CardVisualAidType.Auto.ToString());
            }
        }

        void OnStepByStepActivated(bool bActivated)
        {
            if (bActivated)
            {
                m_pCardVisualAidSettings.SaveCardVisualAidType(CardVisualAidType.StepByStep, true);
                PlayerPrefs.Save();
                LocalizedText pLocalizedText = m_pToggleStepByStep.GetComponentInChildren<LocalizedText>();
                UpdateDescription(pLocalizedText);

                SingletonBehaviour<MixpanelManager>.Instance.TrackVisualCardAidMode(CardVisualAidType.StepByStep.ToString());
            }
        }

        void OnOffActivated(bool bActivated)
        {
            if (bActivated)
            {
                m_pCardVisualAidSettings.SaveCardVisualAidType(CardVisualAidType.Off, true);
                PlayerPrefs.Save();
                LocalizedText pLocalizedText = m_pToggleOff.GetComponentInChildren<LocalizedText>();
                UpdateDescription(pLocalizedText);

                SingletonBehaviour<MixpanelManager>.Instance.TrackVisualCardAidMode(CardVisualAidType.Off.ToString());
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds the description key from the toggle's label key plus "_Description", so a label
        /// key K reads K_Description. Each toggle must have a LocalizedText child.
        /// </summary>
        private void UpdateDescription(LocalizedText pLocalizedText)
        {
            string sTextKey = pLocalizedText.GetTextKey() + "_Description";
            m_pCardVisualAidDescription.text = Localization.GetString(sTextKey);
        }
    }
}
