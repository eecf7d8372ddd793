/*
 * Writes the localized device-identifier label and the user profile's Identifier into the sibling
 * Text once at Start, and does not update it later.
 */
using Lorrorio.Localization;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIDeviceIdentifier : MonoBehaviour
    {
        private Text _text;
    
    	void Start()
        {
            _text = GetComponent<Text>();
            _text.text = string.Format("{0}: {1}", Localization.GetString("Settings_DeviceIdentifier"), ApplicationContextProxy.UserProfile.Identifier);
    	}
    }
}
