/*
 * Debug text helpers. One turns a DateRange into a relative phrase such as "Ends in 3 Hours" plus
 * a Past/Now/Future flag. Another renders a list of segment conditions as a bracketed boolean
 * expression, optionally wrapped in rich-text color tags by whether the current user profile has
 * each segment's tag. GetInputRecorder reaches into the running GameController for player "0". The
 * class is abstract with a protected constructor and only static members, so it is used through
 * its statics, not instances.
 */
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Utilities
{
    public abstract class GameDebugUtils
    {
        /// <summary>
        /// Where the current time falls against a DateRange: after its end, inside it, or before
        /// its start.
        /// </summary>
        public enum RelativeDateType
        {
            Past,
            Now,
            Future,
        }

        protected GameDebugUtils()
        {

        }

        public static void GetDateRangeRelativeDisplay(DateRange pDateRange, out string sText, out RelativeDateType eRelativeInfo)
        {
            long lTimestamp;
            //In editor, set time scale, will calculate relative display based on what time the server is on
            if (Application.isPlaying)
            {
                lTimestamp = NetworkTime.DateTimeToTimeStamp(NetworkTime.UtcTime());
            }
            else
            {
                //Not in play mode, automatically set time scale to 1
                lTimestamp = NetworkTime.DateTimeToTimeStamp(System.DateTime.UtcNow);
            }

            string sFormat;
            System.TimeSpan pTimeSpan;
            // The end check comes first, so a timestamp exactly at EndDate falls through to the
            // in-range branch and reads "Ends in 0 Seconds".
            if (lTimestamp > pDateRange.EndDate)
            {
                pTimeSpan = System.TimeSpan.FromSeconds((double)(lTimestamp - pDateRange.EndDate));
                sFormat = "Ended {0} {1} ago";
                eRelativeInfo = RelativeDateType.Past;
            }
            else if (lTimestamp < pDateRange.StartDate)
            {
                pTimeSpan = System.TimeSpan.FromSeconds((double)(pDateRange.StartDate - lTimestamp));
                sFormat = "Start in {0} {1}";
                eRelativeInfo = RelativeDateType.Future;
            }
            else
            {
                //now is between start-end period.
                pTimeSpan = System.TimeSpan.FromSeconds((double)(pDateRange.EndDate - lTimestamp));
                sFormat = "Ends in {0} {1}";
                eRelativeInfo = RelativeDateType.Now;
            }

            string sUnit;
            double dValue;
            // Picks the largest unit whose total exceeds 2. For example, 10800 s gives TotalDays
            // 0.125 and TotalHours 3, so it shows "3 Hours". 90 minutes gives TotalHours 1.5, so
            // it shows "90 Minutes". Exactly 48 hours is not above 2 days and shows "48 Hours".
            if (pTimeSpan.TotalDays > 2d)
            {
                sUnit = "Days";
                dValue = pTimeSpan.TotalDays;
            }
            else if (pTimeSpan.TotalHours > 2d)
            {
                sUnit = "Hours";
                dValue = pTimeSpan.TotalHours;
            }
            else if (pTimeSpan.TotalMinutes > 2d)
            {
                sUnit = "Minutes";
                dValue = pTimeSpan.TotalMinutes;
            }
            else
            {
                sUnit = "Seconds";
                dValue = pTimeSpan.TotalSeconds;
            }

            // The value is formatted with no decimals, so it is rounded to a whole number; 2.6
            // days shows as "3".
            sText = string.Format(sFormat, dValue.ToString("0"), sUnit);
        }

        /// <summary>
        /// Convenience overload that discards the Past/Now/Future flag.
        /// </summary>
        public static string GetDateRangeRelativeDisplay(DateRange pDateRange)
        {
            string sText;
            RelativeDateType eRelativeInfo;
            GetDateRangeRelativeDisplay(pDateRange, out sText, out eRelativeInfo);

            return sText;
        }

        public static string GetSegmentDataDisplay(List<SegmentData> lSegments, bool bUseColor)
        {
            string sResult = string.Empty;

            // Coloring needs the profile to test tags, so without one the text is built uncolored.
            if(bUseColor && ApplicationContextProxy.UserProfile == null)
            {
                bUseColor = false;
            }

            if (null != lSegments && lSegments.Count > 0)
            {
                // Holds one text piece per segment, index-aligned with lSegments, so a separator
                // can append the closing bracket to the piece just before it.
                List<string> lDecorators = new List<string>();

                SegmentData pPreviousSegment = null;

                for (int iIndex = 0; iIndex < lSegments.Count; iIndex++)
                {
                    SegmentData pSegment = lSegments[iIndex];

                    string sFormatted;
                    SegmentData pNextSegment = null;

                    if (pSegment.IsSeparator)
                    {
                        // A separator prints its own Operator in upper case on a line of its own,
                        // between two bracketed groups.
                        sFormatted = pSegment.Operator.ToString().ToUpper();
                        if (bUseColor)
                        {
                            sFormatted = string.Format("<color=white>{0}</color>", sFormatted);
                        }
                        sFormatted = "\n" + sFormatted + "\n";
                        // Closes the group that the previous segment ended.
                        lDecorators[iIndex - 1] += ")";
                    }
                    else
                    {
                        if (lSegments.Count > iIndex + 1)
                        {
                            pNextSegment = lSegments[iIndex + 1];
                        }

                        string sColor = string.Empty;

                        if (bUseColor)
                        {
                            bool bApply = false;
                            // Segments the profile has a tag for are shown green; all others are
                            // shown grey.
                            if (ApplicationContextProxy.UserProfile.HasTag(pSegment))
                            {
                                bApply = true;
                            }

                            if(bApply)
                            {
                                sColor = "green";
                            }
                            else
                            {
                                sColor = "#999999";
                            }
                        }
                        string sOperator = string.Empty;
                        // A segment's operator is written after it only when another non-separator
                        // segment follows in the same group, so the last segment of a group has
                        // none.
                        if (null != pNextSegment && !pNextSegment.IsSeparator)
                        {
                            sOperator = pSegment.Operator.ToString().ToUpper() + " ";
                        }
                        if (bUseColor)
                        {
                            sFormatted = string.Format("<color={0}>{1}</color> {2}", sColor, pSegment.Name, sOperator);
                        }
                        else
                        {
                            sFormatted = string.Format("{0} {1}", pSegment.Name, sOperator);
                        }

                        // Opens a group at the start of the list or right after a separator.
                        if (null == pPreviousSegment || pPreviousSegment.IsSeparator)
                        {
                            sFormatted = "( " + sFormatted;
                        }

                        // Closes the final group, which has no separator after it to close it.
                        if (null == pNextSegment)
                        {
                            sFormatted = sFormatted + ")";
                        }
                    }

                    lDecorators.Add(sFormatted);

                    pPreviousSegment = pSegment;
                }

                // For segments A (And), B, a separator (Or) and C, uncolored, the pieces are "( A
                // AND ", "B )", "\nOR\n", "( C )", joined into "( A AND B )\nOR\n( C )".
                sResult = string.Join(string.Empty, lDecorators.ToArray());
            }

            return sResult;
        }

        public static MTGPQ.BattleTest.BaseGameInputRecorder GetInputRecorder()
        {
            // Goes through GameController.Instance, so it needs a running game with a player
            // controller registered under id "0".
            return MTGPQ.Controller.GameController.Instance.GetPlayerController("0").GetInputRecorder();
        }
    }
}
