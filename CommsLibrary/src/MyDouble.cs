/*
 * Parses a double in the invariant culture with any number style after turning every comma into a
 * dot, so "1,5" gives 1.5; the exact text "NaN" yields 0 and true.
 */
using System;
using System.Globalization;

namespace CommsLibrary
{
    public class MyDouble
    {
        public static bool TryParse (string text, out double result)
        {
            if (text == "NaN")
            {
                result = 0;
                return true;
            }
            if (text.IndexOf (',') >= 0)
            {
                text = text.Replace (',', '.');
            }
            return double.TryParse(text, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
        }
    }
}
