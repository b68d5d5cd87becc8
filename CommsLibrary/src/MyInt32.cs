/*
 * Forwards 32-bit integer parsing to Int32.TryParse, returning false rather than throwing when the
 * text is null, malformed or out of range.
 */
namespace CommsLibrary
{
    using System;
    using System.Globalization;

    public class MyInt32
    {
        public static bool TryParse(string text, out int result)
        {
            return Int32.TryParse(text, out result);
        }

        /// <summary>
        /// Here numberStyle and cultureInfo decide which signs, separators and digits are accepted.
        /// </summary>
        public static bool TryParse(string text, System.Globalization.NumberStyles numberStyle, System.Globalization.CultureInfo cultureInfo, out int result)
        {
            return Int32.TryParse(text, numberStyle, cultureInfo, out result);
        }
    }
}
