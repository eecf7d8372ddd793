/*
 * Mirrors the user profile's creature, support and spell auto-cast flags onto toggles at Start.
 * Each toggle handler writes its flag back and saves the profile at once.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUISettingsAutoCastView : MonoBehaviour
    {
        public Toggle toggleCreatures;
        public Toggle toggleSupports;
        public Toggle toggleSpells;

        void Start()
        {
            // Null toggles are skipped, so any subset of the three can be wired up.
            if (toggleCreatures != null)
            {
                toggleCreatures.isOn = ApplicationContextProxy.UserProfile.AutoCastCreature;
            }

            if (toggleSpells != null)
            {
                toggleSpells.isOn = ApplicationContextProxy.UserProfile.AutoCastSpells;
            }

            if (toggleSupports != null)
            {
                toggleSupports.isOn = ApplicationContextProxy.UserProfile.AutoCastSupports;
            }
        }

        /// <summary>
        /// The new value comes from the toggle event, and saving on every change means no separate
        /// confirm step exists.
        /// </summary>
        public void ToggleCreatures(bool isOn)
        {
            ApplicationContextProxy.UserProfile.AutoCastCreature = isOn;
            ApplicationContextProxy.UserProfile.Save();
        }

        public void ToggleSupports(bool isOn)
        {
            ApplicationContextProxy.UserProfile.AutoCastSupports = isOn;
            ApplicationContextProxy.UserProfile.Save();
        }

        public void ToggleSpells(bool isOn)
        {
            ApplicationContextProxy.UserProfile.AutoCastSpells = isOn;
            ApplicationContextProxy.UserProfile.Save();
        }
    }
}
