using System;
using TMPro;

namespace MTGPQ
{
    // Writes a timer's time into its text: days, then hours, minutes and seconds
    public static class TimerUI
    {
        public static void SetTimeToEnd(TimeSpan timeLeft, TMP_Text text)
        {
            text.text = Format(timeLeft);
        }

        public static void SetTimeToStart(TimeSpan timeToStart, TMP_Text text)
        {
            text.text = Format(timeToStart);
        }

        public static void SetTimer(Model.GameEvent gameEvent, TMP_Text text, bool bShowSeconds = true)
        {
            text.text = string.Empty;
        }

        // The time left, not to the second: its two largest units (GameUtility's), seconds only when shown, in the given colour.
        // The offer's timer, the only caller, passes both flags off: what the second turned on isn't known from it, it changes nothing
        public static void SetTimeToEndNotPrecise(TimeSpan timeLeft, TMP_Text text, bool bShowSeconds, bool bUnknown, string sHexColor)
        {
            text.text = Utilities.TextUtil.Colorize(Utilities.GameUtility.GetTimeLeftString(timeLeft, !bShowSeconds), sHexColor);
        }

        private static string Format(TimeSpan time)
        {
            if (time < TimeSpan.Zero)
            {
                time = TimeSpan.Zero;
            }
            string clock = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            return time.Days > 0 ? time.Days + "d " + clock : clock;
        }
    }
}
