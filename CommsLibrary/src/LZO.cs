/*
 * Decompresses LZO data carried in a string whose characters each hold one byte and returns it as
 * UTF-8 text; any other string is returned unchanged. The bytes go through an LzoStream into the
 * shared buffer under its lock, and all output is collected before decoding.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;


namespace CommsLibrary
{
    public class LZO
    {
        /// <summary>
        /// A 128 KiB shared buffer guarded by a lock. Reads repeat until the stream ends, so
        /// output of any length is collected.
        /// </summary>
        static byte[] g_MemBuffer = new byte[2048 * 64];

        public static string Decompress(string source)
        {
            String result = "";
            int len = source.Length;
            // Only non-empty strings whose first character is at most 0x11, and which don't start
            // with the three-character marker, are decompressed; an empty string comes back as is.
            if (len > 0 && source[0] <= 0x11 && !source.StartsWith ("\x7F" + "EI"))
            {
                byte[] b = new byte[source.Length];
                for (int j2 = 0; j2 < source.Length; j2++)
                {
                    b[j2] = (byte)source[j2];
                }
                MemoryStream MS = new MemoryStream();
                MS.Write(b, 0, source.Length);
                MS.Position = 0;
                lzo.net.LzoStream SS = new lzo.net.LzoStream(MS, CompressionMode.Decompress);

                lock (g_MemBuffer)
                {
                    MemoryStream outMS = new MemoryStream();
                    int bytes;
                    while ((bytes = SS.Read(g_MemBuffer, 0, g_MemBuffer.Length)) > 0)
                        outMS.Write(g_MemBuffer, 0, bytes);
                    result = System.Text.Encoding.UTF8.GetString(outMS.ToArray());
                }
                SS.Close();
                SS.Dispose();
                MS.Close();
                MS.Dispose();
                return result;
            }
            return source;
        }
    }
}
