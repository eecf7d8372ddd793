/*
 * Shows the date of the localized text version, or "Unknown" when the lookup does not resolve.
 */
using MTGPQ.Data;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Localization;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIStringHubVersion : UGUIBaseDateVersion
    {
        private Text _text;

        #region MonoBehaviour

        private void Start()
        {
            _text = GetComponent<Text>();
            var ver = Localization.GetString("__textVersion");
            string dateToShow;

            // A lookup that returns the key unchanged is treated as missing.
            if (ver == "__textVersion")
                dateToShow = "Unknown";
            else
                dateToShow = GetDateToShow(ver);

            _text.text = dateToShow;
        }
        #endregion
    }
}
