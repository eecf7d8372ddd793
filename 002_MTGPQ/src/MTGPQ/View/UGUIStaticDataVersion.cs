/*
 * Shows when the static game data last changed, read from the "__staticDataVersion" configuration
 * entry. Start puts GetChangeDate's result into the Text component the attribute requires.
 * GetChangeDate leaves formatting to the inherited GetDateToShow. GetStaticDataChangeDate is a
 * separate static path that parses the value itself and catches every exception. Both return
 * "Unknown" when the entry is absent.
 */
using System;
using MTGPQ.Data;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Localization;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIStaticDataVersion : UGUIBaseDateVersion
    {
        private Text _text;

        #region MonoBehaviour

        private void Start()
        {
            _text = GetComponent<Text>();
            _text.text = GetChangeDate();
        }
        #endregion

        /// <summary>
        /// Returns "Unknown" for a missing database, a missing entry, a value that does not match
        /// the pattern exactly, or any exception.
        /// </summary>
        public static string GetStaticDataChangeDate()
        {
            try
            {
                IGameConfigurationDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();

                if (database == null)
                    return "Unknown";

                var configEntity = database.GetConfiguration("__staticDataVersion");
                if (configEntity != null)
                {
                    var data = configEntity.GetComponent<GameConfigurationData>();
                    string dateToParse = data.Value;

                    // Expected format is yyyy/MM/dd HH:mm
                    DateTime date;
                    // The match is exact and culture-invariant: a value with seconds or different
                    // separators fails and falls through to "Unknown".
                    if (DateTime.TryParseExact(dateToParse, "yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                        return date.ToLongDateString();
                }
            }
            catch (Exception)
            {
            }
            return "Unknown";
        }

        public static string GetChangeDate()
        {
            string dateToShow = null;

            IGameConfigurationDatabase database = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();

            var configEntity = database.GetConfiguration("__staticDataVersion");
            if (configEntity != null)
            {
                var data = configEntity.GetComponent<GameConfigurationData>();
                string dateToParse = data.Value;

                // Unlike the other method, no parsing is done here; GetDateToShow decides how the
                // raw value is shown.
                dateToShow = GetDateToShow(dateToParse);
            }
            else
            {
                dateToShow = "Unknown";
            }

            return dateToShow;
        }
    }
}
