/*
 * Forwards 64-bit integer parsing to Int64.TryParse; on failure it returns false and result is set
 * to 0.
 */
namespace CommsLibrary
{
    using System;
    using System.Globalization;

    public class MyInt64
    {
        public static bool TryParse(string text, out long result)
        {
            return Int64.TryParse(text, out result);
        }

        /// <summary>
        /// For example, "1,000" parses only when numberStyle allows thousands separators and
        /// cultureInfo uses a comma for them.
        /// </summary>
        public static bool TryParse(string text, System.Globalization.NumberStyles numberStyle, System.Globalization.CultureInfo cultureInfo, out long result)
        {
            return Int64.TryParse(text, numberStyle, cultureInfo, out result);
        }
    }
}
