/*
 * Turns a string into an uppercase hex string with two digits per character, XOR-ing each
 * character after the first with bits from a running key that is updated from each output byte.
 */
namespace DraveLia
{
    public class Encryption
    {
        // Encryption key.
        private const int LavishKey = 24052006;

        // Constants, the book recommends these, but they don't seem to matter?
        private const int LavishC1 = 52845;
        private const int LavishC2 = 22719;

        public static string Encrypt(string textString)
        {
            return Encrypt(textString, LavishKey);
        }

        // Lavish encryption function.
        // Based on Handbook of Applied Cryptography: http://cacr.uwaterloo.ca/hac
        public static string Encrypt(string textString, int key)
        {
            char[] data = textString.ToCharArray();
            byte[] result = new byte[textString.Length];

            string hexString = "";
            result[0] = (byte)(data[0]);
            hexString += result[0].ToString("X2");
            // The first character is copied unchanged, so the input must have at least one
            // character. Each later character, narrowed to its low byte, is XOR-ed with bits 8 to
            // 15 of the key, and the key then advances from that output byte with int arithmetic
            // that wraps on overflow. Example with key 256: "AB" gives 41 for 'A', then 0x42 ^ 1 =
            // 0x43, so "4143".
            for (int i = 1; i < textString.Length; i++)
            {
                result[i] = (byte)(((byte)data[i]) ^ (key >> 8));
                key = (result[i] + key) * LavishC1 + LavishC2;

                // Stored the encoded byte
                hexString += result[i].ToString("X2");
            }

            return hexString;
        }
    }
}
