/*
 * Parses text made of six integer fields, year, month, day, hour, minute and second, split on '-',
 * ':', '.' or space, into a DateTime of the given kind. Any other field count fails, so a 'T'
 * separator or fractional seconds make it return false. On failure result is left as DateTime.Now.
 */
using System;

namespace DraveLia
{
    public class MyDateTime
    {
        public static bool TryParseISO(string text, DateTimeKind kind, out DateTime result)
        {
            bool ok = false;
            result = DateTime.Now;
            char[] separators = { '-', ':', '.', ' ' };
            string[] parts = text.Split(separators);
            if (parts.Length == 6)
            {
                int Year, Month, Day, Hour, Minute, Second;
                if (int.TryParse(parts[0], out Year))
                {
                    if (int.TryParse(parts[1], out Month))
                    {
                        if (int.TryParse(parts[2], out Day))
                        {
                            if (int.TryParse(parts[3], out Hour))
                            {
                                if (int.TryParse(parts[4], out Minute))
                                {
                                    if (int.TryParse(parts[5], out Second))
                                    {
                                        // Field values that cannot form a valid date, such as
                                        // month 13, make the constructor throw; that is caught and
                                        // reported as false.
                                        try
                                        {
                                            result = new DateTime(Year, Month, Day, Hour, Minute, Second, kind);
                                            ok = true;
                                        }
                                        catch (ArgumentOutOfRangeException)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ok;
        }
    }
}
