/*
 * Shows the localized data-version label and the version model's latest data version once at
 * Start. If a DatabaseOverrider sits on the static database locator, its loaded version is
 * appended in parentheses.
 */
using Lorrorio.Localization;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIDataVersion : MonoBehaviour
    {
        private Text _text;	    

        void Start()
        {
            _text = GetComponent<Text>();
            string sVersionTxt = string.Format("{0}: {1}", Localization.GetString("Settings_DataVersion"), ApplicationContextProxy.VersionModel.LatestDataVersion);

            DatabaseOverrider pOverrider = ApplicationContextProxy.StaticDatabaseLocator.GetComponent<DatabaseOverrider>();
            if(pOverrider != null)
            {
                string sOvveridingTxt = null;

                int iDataVersion = pOverrider.GetLoadedVersion();
                // A negative loaded version leaves the suffix off, while a loaded version of 12
                // appends " (12)".
                if(iDataVersion >= 0)
                {
                    sOvveridingTxt = iDataVersion.ToString();
                }

                if(!string.IsNullOrEmpty(sOvveridingTxt))
                {
                    sVersionTxt += string.Format(" ({0})", sOvveridingTxt);
                }
            }

            _text.text = sVersionTxt;
        }
    }
}
