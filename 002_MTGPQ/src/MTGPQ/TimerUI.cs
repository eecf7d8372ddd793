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
