// Stand-in for the lzo.net package (lzo.net.LzoStream), which is not served here: a read-only stream
// that decompresses LZO1X data, written from the LZO1X format description. Only decompression is offered.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace lzo.net
{
    public class LzoStream : Stream
    {
        private Stream source;
        private byte[] output;
        private int position;

        public LzoStream(Stream stream, CompressionMode mode)
        {
            if (mode != CompressionMode.Decompress)
                throw new NotSupportedException("LzoStream only decompresses");
            source = stream;
        }

        public override bool CanRead { get { return source != null; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>Reads decompressed bytes; the whole input is decompressed on the first read.</summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (source == null)
                throw new ObjectDisposedException("LzoStream");
            if (output == null)
            {
                MemoryStream input = new MemoryStream();
                source.CopyTo(input);
                output = Decompress(input.ToArray());
            }
            int n = Math.Min(count, output.Length - position);
            Array.Copy(output, position, buffer, offset, n);
            position += n;
            return n;
        }

        /// <summary>
        /// Decodes one LZO1X block. The state after each instruction is the number of literals that
        /// followed it (0-3), or 4 after a literal run; it decides what codes 0-15 mean.
        /// </summary>
        private static byte[] Decompress(byte[] src)
        {
            List<byte> dst = new List<byte>(src.Length * 3);
            int ip = 0, state = 0;
            try
            {
                if (src.Length > 0 && src[0] > 17)
                {
                    // first byte 18..255: a literal run of (byte - 17)
                    int n = src[ip++] - 17;
                    Literals(src, ref ip, dst, n);
                    state = n < 4 ? n : 4;
                }
                while (ip < src.Length)
                {
                    int t = src[ip++], length, distance;
                    if (t >= 64)
                    {
                        // M2: 1LLDDDSS or 01LDDDSS, HHHHHHHH: 3-8 bytes within 2 kB
                        length = (t >> 5) + 1;
                        distance = ((t >> 2) & 7) + (src[ip++] << 3) + 1;
                    }
                    else if (t >= 32)
                    {
                        // M3: 001LLLLL, LE16 DDDDDDDDDDDDDDSS: within 16 kB
                        length = Count(src, ref ip, t & 31, 31) + 2;
                        distance = ((src[ip] | src[ip + 1] << 8) >> 2) + 1;
                        ip += 2;
                    }
                    else if (t >= 16)
                    {
                        // M4: 0001HLLL, LE16 DDDDDDDDDDDDDDSS: 16-48 kB; distance 16384 ends the stream
                        length = Count(src, ref ip, t & 7, 7) + 2;
                        distance = 16384 + ((t & 8) << 11) + ((src[ip] | src[ip + 1] << 8) >> 2);
                        ip += 2;
                        if (distance == 16384)
                            break;
                    }
                    else if (state == 0)
                    {
                        // 0000LLLL after a match without literals: a literal run of 4 or more
                        Literals(src, ref ip, dst, Count(src, ref ip, t, 15) + 3);
                        state = 4;
                        continue;
                    }
                    else
                    {
                        // M1: 0000DDSS, HHHHHHHH: 2 bytes within 1 kB, or 3 bytes at 2-3 kB after a literal run
                        length = state < 4 ? 2 : 3;
                        distance = (t >> 2) + (src[ip++] << 2) + (state < 4 ? 1 : 2049);
                    }
                    if (distance > dst.Count)
                        throw new InvalidDataException("LZO back-reference before the start of the output");
                    for (int from = dst.Count - distance; length > 0; length--)
                        dst.Add(dst[from++]);
                    // the low two bits of the byte two back say how many literals follow the match
                    state = src[ip - 2] & 3;
                    Literals(src, ref ip, dst, state);
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new InvalidDataException("LZO data ends inside an instruction");
            }
            return dst.ToArray();
        }

        /// <summary>A length field: the low bits if not zero, else max plus 255 per zero byte plus the next byte.</summary>
        private static int Count(byte[] src, ref int ip, int bits, int max)
        {
            if (bits != 0)
                return bits;
            int n = max;
            while (src[ip] == 0)
            {
                n += 255;
                ip++;
            }
            return n + src[ip++];
        }

        private static void Literals(byte[] src, ref int ip, List<byte> dst, int n)
        {
            if (ip + n > src.Length)
                throw new IndexOutOfRangeException();
            for (int i = 0; i < n; i++)
                dst.Add(src[ip++]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && source != null)
                source.Dispose();
            source = null;
            base.Dispose(disposing);
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
