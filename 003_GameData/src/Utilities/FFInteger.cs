using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Utilities
{
    /// <summary>
    /// Whole numbers from game values: rounding down from floating point, rates, and the display
    /// formats of amounts.
    /// </summary>
    public static class FFInteger
    {
        /// <summary>
        /// Display formats; examples are for 1,234,567.
        /// </summary>
        public enum FormatType
        {
            A,                  // default: comma grouping below 100,000, above it one decimal and a unit: 1.2M
            Comma,              // 1,234,567
            Int,                // 1234567
            TwoWords,           // the two largest units: 1M 234K
            FirstShorCut,       // the largest unit only: 1M
            oneDigitK,          // thousands with one decimal: 1,234.5K
            SmallUnitLowercase, // one decimal and a lowercase unit: 1.2m
            M9,                 // comma grouping up to nine digits, above it like A
            TwoDecimals,        // two decimals and a unit: 1.23M

            COMMA = Comma,
            CommaNumber = Comma,
            ThousandSeparator = Comma,
            USING_COMMA = Comma,
            NoRoundWithComma = Comma,
            JEWEL = Comma,
            Cash = Comma,
            Integer = Int,
        }

        static readonly string[] Units = { "", "K", "M", "B", "T" };

        public static string FormattedStr(this long value, FormatType type = FormatType.A)
        {
            long abs = Math.Abs(value);
            switch (type)
            {
                case FormatType.Comma:
                    return value.ToString("#,0", CultureInfo.InvariantCulture);
                case FormatType.Int:
                    return value.ToString(CultureInfo.InvariantCulture);
                case FormatType.TwoWords:
                {
                    int u = UnitIndex(value);
                    if (u == 0)
                        return value.ToString(CultureInfo.InvariantCulture);
                    long high = value / Pow1000(u);
                    long rest = Math.Abs(value / Pow1000(u - 1) % 1000);
                    return rest == 0 ? high + Units[u] : high + Units[u] + " " + rest + Units[u - 1];
                }
                case FormatType.FirstShorCut:
                    return Shorten(value, 0, false);
                case FormatType.oneDigitK:
                    if (abs < 1000)
                        return value.ToString(CultureInfo.InvariantCulture);
                    return (Math.Floor(value / 100.0) / 10).ToString("#,0.#", CultureInfo.InvariantCulture) + "K";
                case FormatType.SmallUnitLowercase:
                    return Shorten(value, 1, true);
                case FormatType.M9:
                    return abs < 1000000000 ? FormattedStr(value, FormatType.Comma) : Shorten(value, 1, false);
                case FormatType.TwoDecimals:
                    return Shorten(value, 2, false);
                default:
                    return abs < 100000 ? FormattedStr(value, FormatType.Comma) : Shorten(value, 1, false);
            }
        }

        public static string FormattedStr(this int value, FormatType type = FormatType.A)
        {
            return FormattedStr((long)value, type);
        }

        public static string FormattedStr(this ObscuredLong value, FormatType type = FormatType.A)
        {
            return FormattedStr((long)value, type);
        }

        public static string FormattedStr(this double value, FormatType type = FormatType.A)
        {
            return FormattedStr(FloorToLong(value), type);
        }

        /// <summary>
        /// cur / max; 0 when max is 0.
        /// </summary>
        public static double Rate(double cur, double max)
        {
            return max == 0 ? 0 : cur / max;
        }

        /// <summary>
        /// value * rate rounded down: 10 at 0.5 gives 5.
        /// </summary>
        public static long FloatMulti(this double value, double rate)
        {
            return FloorToLong(value * rate);
        }

        public static long FloatMulti(this ObscuredLong value, double rate)
        {
            return FloorToLong((long)value * rate);
        }

        public static int FloorToInteger(double value)
        {
            return (int)Math.Floor(value);
        }

        public static long FloorToLong(this double value)
        {
            return (long)Math.Floor(value);
        }

        public static long FloorToLong(this float value)
        {
            return (long)Math.Floor(value);
        }

        /// <summary>
        /// Drops the fraction: 59.9 gives 59.
        /// </summary>
        public static int DoubleToInteger(double value)
        {
            return (int)value;
        }

        static long Pow1000(int unit)
        {
            long p = 1;
            for (int i = 0; i < unit; i++)
                p *= 1000;
            return p;
        }

        static int UnitIndex(long value)
        {
            int u = 0;
            for (double a = Math.Abs((double)value); a >= 1000 && u < Units.Length - 1; a /= 1000)
                u++;
            return u;
        }

        // Cuts to the given decimals in the largest unit: 1,299,999 gives 1.2M.
        static string Shorten(long value, int decimals, bool lower)
        {
            int u = UnitIndex(value);
            if (u == 0)
                return value.ToString(CultureInfo.InvariantCulture);
            double scale = Math.Pow(10, decimals);
            double scaled = Math.Truncate(value / (double)Pow1000(u) * scale) / scale;
            string unit = lower ? Units[u].ToLowerInvariant() : Units[u];
            return scaled.ToString(decimals == 0 ? "0" : "0." + new string('#', decimals), CultureInfo.InvariantCulture) + unit;
        }
    }
}
