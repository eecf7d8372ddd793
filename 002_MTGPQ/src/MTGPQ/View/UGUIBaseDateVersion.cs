/*
 * Supplies a protected static helper that turns a timestamp string into display text with how long
 * ago it was, measured against network time.
 */
using System;
using System.Globalization;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UGUIBaseDateVersion : MonoBehaviour
    {
        protected static string GetDateToShow(string sValue)
        {
            string sRet;

            DateTime updateDate;

            // Parsing is exact and culture-invariant, so any other layout or a null value falls
            // through and is returned unchanged.
            if(DateTime.TryParseExact(sValue, "yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out updateDate))
            {
                DateTime utcTime = NetworkTime.UtcTime();

                var diffDate = utcTime - updateDate;

                // Only whole days and leftover hours show: a gap of 2 days 5 hours 40 minutes
                // reads "2d 5h ago".
                string sAgoDate = string.Format("{0}d {1}h ago", diffDate.Days, diffDate.Hours);
                sRet = string.Format("{0} ({1})", sValue, sAgoDate);
            }
            else
            {
                sRet = sValue;
            }

            return sRet;
        }
    }
}
