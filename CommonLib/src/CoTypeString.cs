using System;
using System.Globalization;
using System.Text;

namespace CommonLib
{
    /// <summary>
    /// Number and time text conversions.
    /// </summary>
    public static class CoTypeString
    {
        // SI prefixes from femto (1E-15) to tera (1E+12), one per power of 1000.
        private static readonly string[] _Prefixes = { "f", "p", "n", "u", "m", "", "k", "M", "G", "T" };
        private const int _PrefixZero = 5;

        /// <summary>
        /// Cell text with the invariant culture: "digits" decimals, or "digits" significant digits in
        /// exponent form when a nonzero value would round to zero. NaN gives "NaN".
        /// </summary>
        public static string DoubleToString(double value, int digits)
        {
            if (value != 0 && Math.Abs(value) < Math.Pow(10, -digits))
                return value.ToString("E" + digits, CultureInfo.InvariantCulture);
            return value.ToString("F" + digits, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Byte length of s in the system ANSI code page, so a double-byte character counts twice.
        /// </summary>
        public static int GetStringByteLength(string s)
        {
            return Encoding.Default.GetByteCount(s);
        }

        /// <summary>
        /// "d.hh:mm:ss.fff" with the day always present, e.g. 1 day 2 h 3 min 4.5 s gives
        /// "1.02:03:04.500". A negative span is prefixed with '-'.
        /// </summary>
        public static string TimeToStringII(TimeSpan ts)
        {
            string sign = ts < TimeSpan.Zero ? "-" : string.Empty;
            ts = ts.Duration();
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}.{5:000}",
                sign, ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Reads "d.hh:mm:ss.fff" (the TimeToStringII form), "hh:mm:ss[.fff]" with any number of
        /// hours, "mm:ss" or plain seconds. A malformed text throws FormatException.
        /// </summary>
        public static TimeSpan StringToTimeSpan(string s)
        {
            string text = s.Trim();
            bool negative = text.StartsWith("-", StringComparison.Ordinal);
            if (negative)
                text = text.Substring(1);

            string[] parts = text.Split(':');
            if (parts.Length > 3)
                throw new FormatException("Bad time text: " + s);

            double seconds = double.Parse(parts[parts.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
            if (parts.Length >= 2)
                seconds += 60.0 * int.Parse(parts[parts.Length - 2], CultureInfo.InvariantCulture);
            if (parts.Length == 3)
            {
                string[] dayHour = parts[0].Split('.');
                if (dayHour.Length > 2)
                    throw new FormatException("Bad time text: " + s);
                seconds += 3600.0 * int.Parse(dayHour[dayHour.Length - 1], CultureInfo.InvariantCulture);
                if (dayHour.Length == 2)
                    seconds += 86400.0 * int.Parse(dayHour[0], CultureInfo.InvariantCulture);
            }

            TimeSpan ts = TimeSpan.FromTicks((long)Math.Round(seconds * TimeSpan.TicksPerSecond));
            return negative ? ts.Negate() : ts;
        }

        /// <summary>
        /// Engineering notation with an SI prefix, rounded to "digits" significant digits: 0.01234
        /// gives "12.3 m" for 3 digits. The mantissa uses "format" when given, the current culture,
        /// and is followed by a space, the prefix and "unit" when either is not empty.
        /// </summary>
        public static string ToEngineeringNotation(double value, string format, string unit, int digits)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value.ToString(CultureInfo.CurrentCulture) + (string.IsNullOrEmpty(unit) ? string.Empty : " " + unit);

            value = Round(value, digits);
            int exp3 = value == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            exp3 = Math.Max(-_PrefixZero, Math.Min(_Prefixes.Length - 1 - _PrefixZero, exp3));
            // Log10 may land just beside a power of 1000, which leaves the mantissa one step out.
            double mantissa = Round(value / Math.Pow(1000, exp3), digits);
            if (Math.Abs(mantissa) >= 1000 && exp3 < _Prefixes.Length - 1 - _PrefixZero)
                mantissa = Round(value / Math.Pow(1000, ++exp3), digits);
            else if (value != 0 && Math.Abs(mantissa) < 1 && exp3 > -_PrefixZero)
                mantissa = Round(value / Math.Pow(1000, --exp3), digits);
            string number = string.IsNullOrEmpty(format) ? mantissa.ToString(CultureInfo.CurrentCulture) : mantissa.ToString(format, CultureInfo.CurrentCulture);
            string suffix = _Prefixes[exp3 + _PrefixZero] + unit;

            return suffix.Length == 0 ? number : number + " " + suffix;
        }

        private static double Round(double value, int digits)
        {
            return double.Parse(value.ToString("G" + Math.Max(1, digits), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ToEngineeringNotation with 12 significant digits, enough to show the value as given.
        /// </summary>
        public static string ToEngineeringNotationII(double value, string format, string unit)
        {
            return ToEngineeringNotation(value, format, unit, 12);
        }

        /// <summary>
        /// Reads the text ToEngineeringNotation writes: a number, then optionally an SI prefix and
        /// the unit. Returns false when the text is not such a number.
        /// </summary>
        internal static bool TryParseEngineering(string text, string unit, out double value)
        {
            string s = text.Trim();
            if (!string.IsNullOrEmpty(unit) && s.EndsWith(unit, StringComparison.Ordinal))
                s = s.Substring(0, s.Length - unit.Length).TrimEnd();

            double scale = 1;
            if (s.Length > 0 && !char.IsDigit(s[s.Length - 1]) && s[s.Length - 1] != '.')
            {
                string p = s.Substring(s.Length - 1) == "\u00b5" ? "u" : s.Substring(s.Length - 1);
                int idx = Array.IndexOf(_Prefixes, p);
                if (idx >= 0 && idx != _PrefixZero)
                {
                    scale = Math.Pow(1000, idx - _PrefixZero);
                    s = s.Substring(0, s.Length - 1).TrimEnd();
                }
            }

            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return false;
            value *= scale;
            return true;
        }
    }
}
