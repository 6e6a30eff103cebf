/*
 * V__time converts the current time to UTC and formats it as 24-hour year-month-day and
 * hours:minutes:seconds, while GetTimeForAgreeToast returns only the local date.
 */
using System;

namespace FF.GameLog.LogData.Util
{
    public static class TimeUtil
    {
        public static string V__time
        {
            get
            {

                var now = DateTime.Now;
                now = now.ToUniversalTime();

                return now.ToString(@"yyyy-MM-dd HH:mm:ss");
            }
        }

        public static string GetTimeForAgreeToast
        {
            get { return DateTime.Now.ToString(@"yyyy-MM-dd"); }
        }
    }
}
