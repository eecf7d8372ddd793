/*
 * Binds two toggles to audio settings. Start reads their state from PlayerPrefs, and the toggle
 * handlers pass later changes to the AudioController singleton.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUISettingsAudioView : MonoBehaviour
    {
        public Toggle toggleMX;
        public Toggle toggleSFX;

        void Start()
        {
            if (toggleMX != null)
            {
                // Only a stored string equal to bool.TrueString turns the toggle on, and a missing
                // key reads as empty and leaves it off.
                toggleMX.isOn = PlayerPrefs.GetString(AudioController.AudioTypes.MX.ToString()) == bool.TrueString;
            }

            if (toggleSFX != null)
            {
                toggleSFX.isOn = PlayerPrefs.GetString(AudioController.AudioTypes.SFX.ToString()) == bool.TrueString;
            }
        }

        public void OnToggleMX()
        {
            AudioController.Instance.SetMX(toggleMX.isOn);
        }

        public void OnToggleSFX()
        {
            AudioController.Instance.SetSFX(toggleSFX.isOn);
        }
    }
}
