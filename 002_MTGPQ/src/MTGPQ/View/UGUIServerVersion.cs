/*
 * Sets the sibling Text once at Start to the localized server-version label and the latest server
 * version string, so later changes to that version are not picked up.
 */
using Lorrorio.Localization;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIServerVersion : MonoBehaviour
    {
        private Text _text;

        void Start()
        {
            _text = GetComponent<Text>();
            
            string sVersion = ApplicationContextProxy.VersionModel.LatestServerVersion;
            _text.text = string.Format("{0}: {1}", Localization.GetString("Settings_ServerVersion"), sVersion);
        }        
    }
}
