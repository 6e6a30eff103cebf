namespace Utilities
{
    /// <summary>
    /// TextFormatter's time text as an extension of the second count: remainSec.FormatTimeString(format).
    /// </summary>
    public static class TextFormatterEx
    {
        public static string FormatTimeString(this double timeSec, TextFormatter.TimeFormat timeFormat = TextFormatter.TimeFormat.DHMS)
        {
            return TextFormatter.FormatTimeString(timeSec, timeFormat);
        }
    }
}
