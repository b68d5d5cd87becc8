/*
 * Computes an 8-bit CRC over text or bytes with a lookup table, and appends or checks it as a
 * two-hex-digit suffix. The constructor builds the table once from the polynomial field. The byte
 * overload does every lookup, and the string methods turn characters into bytes before calling it.
 */
using System;
using System.Globalization;

namespace CommsLibrary
{
    public class CRC8
    {
        private byte[] _lookupTable;
        private int _generatorPolynomial = 0x4D; // default polynomial

        public CRC8()
        {
            _lookupTable = GenerateLookupTable(_generatorPolynomial);
        }

        public byte Checksum(string text)
        {
            char[] chars = text.ToCharArray();
            int len = text.Length;
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; ++i)
            {
                // The cast keeps only the low 8 bits of each UTF-16 char, so characters above 0xFF
                // give the same bytes as some lower ones.
                bytes[i] = (byte)chars[i];
            }
            return Checksum(bytes);
        }

        public string CalculateChecksum(string text)
        {
            // "X2" always gives two digits, e.g. 0x0A becomes "0A", matching AddChecksum.
            return Checksum(text).ToString("X2");
        }

        public byte Checksum(params byte[] val)
        {
            // Starts at 0 with no final XOR, so empty input gives 0.
            byte crc = 0;
            foreach (var b in val)
                crc = _lookupTable[crc ^ b];
            return crc;
        }

        public string AddChecksum(string text)
        {
            byte crc = Checksum(text);
            return text + crc.ToString("X2");
        }

        public bool VerifyChecksum(string text)
        {
            bool ret = false;
            // Text of two characters or fewer returns false.
            if (text.Length > 2)
            {
                string tmp = text.Substring(text.Length - 2);
                string val = text.Substring(0, text.Length - 2);
                try
                {
                    // A non-hex suffix throws, and the catch below turns that into false.
                    // Lowercase hex digits parse too.
                    var theirCrc = Byte.Parse(tmp, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat);
                    var ourCrc = Checksum(val);
                    if (theirCrc == ourCrc)
                        ret = true;
                }
                catch (Exception)
                {
                }
            }
            return ret;
        }

        private byte[] GenerateLookupTable(int polynomial)
        {
            var table = new byte[256];
            for (int i = 0; i < 256; ++i)
            {
                int temp = i;
                for (int j = 0; j < 8; ++j)
                {
                    if ((temp & 0x80) != 0)
                        temp = (temp << 1) ^ polynomial;
                    else
                        temp <<= 1;
                }
                // Bits above bit 7 never shift back down, so truncating is exact. For example, for
                // i=1 seven shifts give 0x80, then 0x100^0x4D gives 0x14D, which becomes 0x4D.
                table[i] = (byte)temp;
            }
            return table;
        }
    }
}
