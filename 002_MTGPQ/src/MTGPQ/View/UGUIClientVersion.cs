/*
 * Sets the sibling Text once at Start to the localized client-version label, followed by the app
 * version id and the build id joined with a dot.
 */
using Lorrorio.Unity.BuildTools;
using Lorrorio.Localization;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIClientVersion : MonoBehaviour
    {
        private Text _text;	    

        void Start()
        {
            _text = GetComponent<Text>();
            _text.text = string.Format("{0}: {1}.{2}", Localization.GetString("Settings_ClientVersion"), BuildInfo.AppVersionId, BuildInfo.AppBuildId);
        }
    }
}
