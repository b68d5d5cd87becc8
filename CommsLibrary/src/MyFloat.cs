using System;
using System.Text;
using System.Globalization;

namespace CommsLibrary
{
    public class MyFloat
    {
        public static bool TryParse (string text, out float result)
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
            return float.TryParse(text, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
        }

        /// <summary>
        /// "x" followed by hex reads a float's bytes in memory order, as SetParam sends them, so "x0000803F" gives
        /// 1.0. "0x" followed by hex gives the integer value, so "0x10" gives 16. Anything else
        /// returns false and leaves NaN.
        /// </summary>
        public static bool FromHex (string text, out float result)
        {
            int value;
            result = float.NaN;
            if (text.Length > 1)
            {
                if (text[0] == 'x')
                {
                    if (int.TryParse(text.Substring (1), NumberStyles.HexNumber, null, out value))
                    {
                        // GetBytes follows machine byte order; the reversal assumes little-endian,
                        // so the hex text ends up read most-significant byte first.
                        byte[] bytes = BitConverter.GetBytes(value);                   

                        byte[] bytes2 = new byte[4];
                        bytes2[0] = bytes[3];
                        bytes2[1] = bytes[2];
                        bytes2[2] = bytes[1];
                        bytes2[3] = bytes[0];

                        result = BitConverter.ToSingle(bytes2, 0);

                        return true;
                    }
                }
                else if (text[0] == '0' && (text[1] == 'x' || text[1] == 'X'))
                {
                    long value2;
                    if (long.TryParse(text.Substring (2), NumberStyles.HexNumber, null, out value2))
                    {
                        result = value2;
                        return true;
                    }
                }
            }

            return false;         
        }
    }
}
