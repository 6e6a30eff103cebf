/*
 * Turns text IDs and durations into display strings. FormatResolve looks up text for an ID through
 * IGameData.GetTextResolve and fills its placeholders. FormatTimeString splits a second count into
 * days, hours, minutes and seconds, then either fills a text template or builds a digital clock
 * string. The time methods use the IGameData stored by SetGameData, and return NOT_LOADED until it
 * is set. FormatTimeStringByInGame and FormatTimeForMail each choose between two formats by
 * whether the span exceeds one day.
 */
namespace Utilities
{
    using System;
    using GameData.JsonObject;

    public static class TextFormatter
    {
        /// <summary>
        /// Several members share one branch in FormatTimeString. DAY_HOUR_MINUTE has the same value
        /// as DHM_Without_S, so both give the same output.
        /// </summary>
        public enum TimeFormat
        {
            DHMS,
            MS,
            DHM_Without_S,
            MS_Without_TEXT,
            HMS_Without_TEXT,
            DH,
            SINGLE,
            EventPanel,
            HourDayDigital,
            MIN_DEC,
            SHORT,
            LSTimeFormat_HMS,
            Minute,
            MMSSFF,
            EE,
            DAY_HOUR_MINUTE = DHM_Without_S,
        }

        /// <summary>
        /// Seconds in one day (24 × 60 × 60). It is public and not readonly, so assigning it moves
        /// the threshold used by both day-based helpers.
        /// </summary>
        public static double TWENTY_FOUR_HOUR_TO_SECONDS = 86400;
        /// <summary>
        /// Shared by every time-format call, and null until SetGameData runs.
        /// </summary>
        private static IGameData s_gameData = null;

        public static void SetGameData(IGameData gameData)
        {
            s_gameData = gameData;
        }

        /// <summary>
        /// 파라미터를 텍스트에 포함하는 문자열을 출력
        /// </summary>
        /// <param name="gameData"></param>
        /// <param name="textID"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string FormatResolve(this IGameData gameData, string textID, params object[] values)
        {
            // A null or empty ID comes back unchanged, without touching gameData.
            if (string.IsNullOrEmpty(textID))
                return textID;

            textID = textID.Trim();

            var text = gameData.GetTextResolve(textID);

            try
            {
                // If the text's placeholders don't match the arguments (say it uses {2} but only
                // two values are passed), the FormatException is swallowed. The looked-up text is
                // then returned with its placeholders still in it.
                text = string.Format(text, values);
            }
            catch (FormatException)
            {
            }

            return text;
        }

        public static string FormatTimeString(double timeSec, TimeFormat timeFormat = TimeFormat.DHMS)
        {
            // Checked before every format, including the digital ones that never read text.
            if (s_gameData == null)
                return "NOT_LOADED";

            // Components are remainders: Hours 0–23, Minutes and Seconds 0–59. Example: 90061 s is
            // 1 day, 1 hour, 1 minute, 1 second.
            var timeSpan = TimeSpan.FromSeconds(timeSec);

            switch (timeFormat)
            {
                case TimeFormat.DH:
                    return s_gameData.FormatResolve("TIME_FORMAT_D_H",
                        timeSpan.Days.ToString("D2"), timeSpan.Hours.ToString("D2"));
                case TimeFormat.DHMS:
                {
                    // Over a day the seconds are dropped: 90061 s gives 01, 01, 01 for days, hours
                    // and minutes. Under a day, 3725 s gives 01, 02, 05 for hours, minutes and
                    // seconds.
                    if (timeSpan.Days > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_D_H_M",
                            timeSpan.Days.ToString("D2"), timeSpan.Hours.ToString("D2"),
                            timeSpan.Minutes.ToString("D2"));
                    }
                    else
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_H_M_S",
                            timeSpan.Hours.ToString("D2"), timeSpan.Minutes.ToString("D2"),
                            timeSpan.Seconds.ToString("D2"));
                    }
                }
                case TimeFormat.MS:
                {
                    // Only the minute and second components are used, so days and hours vanish;
                    // 3725 s shows 02 and 05.
                    return s_gameData.FormatResolve("TIME_FORMAT_M_S",
                        timeSpan.Minutes.ToString("D2"), timeSpan.Seconds.ToString("D2"));
                }

                // the events' panels: their days, hours and minutes left
                case TimeFormat.EventPanel:
                case TimeFormat.DHM_Without_S:
                {
                    // Picks the template by the largest non-zero unit. Below a day the leading
                    // number is not zero-padded: 3725 s gives hours 1 and minutes 02, and 45 s
                    // gives just 45.
                    if (timeSpan.Days > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_D_H_M",
                            timeSpan.Days.ToString("D2"), timeSpan.Hours.ToString("D2"),
                            timeSpan.Minutes.ToString("D2"));
                    }
                    else if (timeSpan.Hours > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_H_M", timeSpan.Hours.ToString(),
                            timeSpan.Minutes.ToString("D2"));
                    }
                    else if (timeSpan.Minutes > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_M_S", timeSpan.Minutes.ToString(),
                            timeSpan.Seconds.ToString("D2"));
                    }
                    else
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_S", timeSpan.Seconds.ToString());
                    }
                }

                // the arena's refresh, a battle's last ten minutes and the time a slime adds: minutes and seconds
                case TimeFormat.MIN_DEC:
                case TimeFormat.SHORT:
                case TimeFormat.Minute:
                case TimeFormat.MS_Without_TEXT:
                {
                    // Hours and days are dropped, so 3725 s gives 02:05.
                    return $"{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
                }
                // the content test's timer and an office search's time left
                case TimeFormat.LSTimeFormat_HMS:
                case TimeFormat.EE:
                case TimeFormat.HMS_Without_TEXT:
                {
                    // Days are folded into hours so the clock never wraps: 90061 s gives 25:01:01,
                    // and exactly 86400 s gives 24:00:00.
                    int hours = 0;
                    
                    if (timeSpan.Days > 0)
                        hours = 24 * timeSpan.Days + timeSpan.Hours;
                    else
                        hours = timeSpan.Hours;
                    
                    return $"{hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
                }

                // the arena week's end: days and hours beyond a day, else its clock
                case TimeFormat.HourDayDigital:
                    return FormatTimeStringByInGame(timeSec);
                // minutes, seconds and hundredths (an office search's length)
                case TimeFormat.MMSSFF:
                    // Total minutes are cut to a whole number, so hours fold in, followed by
                    // hundredths from the millisecond part: 3725.5 s gives 62:05:50.
                    return $"{(int)timeSpan.TotalMinutes:D2}:{timeSpan.Seconds:D2}:{timeSpan.Milliseconds / 10:D2}";

                case TimeFormat.SINGLE:

                    // Shows only the largest non-zero unit, unpadded: 90061 s gives 1 day, 3725 s
                    // gives 1 hour, and zero gives 0 seconds.
                    if (timeSpan.Days > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_D", timeSpan.Days.ToString());
                    }

                    if (timeSpan.Hours > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_H", timeSpan.Hours.ToString());
                    }

                    if (timeSpan.Minutes > 0)
                    {
                        return s_gameData.FormatResolve("TIME_FORMAT_M", timeSpan.Minutes.ToString());
                    }

                    return s_gameData.FormatResolve("TIME_FORMAT_S", timeSpan.Seconds.ToString());
            }

            // Reached only for a value outside the enum, since every named member has a case
            // above.
            throw new ArgumentOutOfRangeException(nameof(timeFormat), timeFormat, null);
        }

        /// <summary>
        /// Spans strictly over one day use the day-hour template, anything else uses the digital
        /// clock; exactly 86400 s shows 24:00:00.
        /// </summary>
        public static string FormatTimeStringByInGame(double dSeconds)
        {
            string strConvertTime = null;
            if (TWENTY_FOUR_HOUR_TO_SECONDS < dSeconds)
            {
                strConvertTime = FormatTimeString(dSeconds, TimeFormat.DH);
            }
            else
            {
                strConvertTime = FormatTimeString(dSeconds, TimeFormat.HMS_Without_TEXT);
            }

            return strConvertTime;
        }

        /// <summary>
        /// Splits at one day the same way, but longer spans show only their largest unit through
        /// SINGLE.
        /// </summary>
        public static string FormatTimeForMail(double dSeconds)
        {
            string strConvertTime = null;
            if (TWENTY_FOUR_HOUR_TO_SECONDS < dSeconds)
            {
                strConvertTime = FormatTimeString(dSeconds, TimeFormat.SINGLE);
            }
            else
            {
                strConvertTime = FormatTimeString(dSeconds, TimeFormat.HMS_Without_TEXT);
            }

            return strConvertTime;
        }
    }
}
