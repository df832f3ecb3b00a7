// Stand-in for the engine's PNG codec behind Texture2D.EncodeToPNG and LoadImage (8-bit, non-interlaced).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    internal static class PngCodec
    {
        private static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        private static readonly uint[] CrcTable = BuildCrcTable();

        public static byte[] Encode(int width, int height, byte[] rgbaTopDown)
        {
            using var output = new MemoryStream();
            output.Write(Signature, 0, Signature.Length);
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(output, "IHDR", header);
            using (var raw = new MemoryStream())
            {
                using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                {
                    int stride = width * 4;
                    for (int y = 0; y < height; y++)
                    {
                        z.WriteByte(0);
                        z.Write(rgbaTopDown, y * stride, stride);
                    }
                }
                WriteChunk(output, "IDAT", raw.ToArray());
            }
            WriteChunk(output, "IEND", Array.Empty<byte>());
            return output.ToArray();
        }

        public static bool TryDecode(byte[] data, out int width, out int height, out byte[] rgbaTopDown)
        {
            width = height = 0;
            rgbaTopDown = null;
            if (data == null || data.Length < 8 || !data.AsSpan(0, 8).SequenceEqual(Signature))
            {
                return false;
            }
            int bitDepth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, transparency = null;
            using var idat = new MemoryStream();
            int pos = 8;
            while (pos + 8 <= data.Length)
            {
                int length = (int)ReadBigEndian(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                if (length < 0 || body + length > data.Length)
                {
                    return false;
                }
                switch (type)
                {
                    case "IHDR":
                        width = (int)ReadBigEndian(data, body);
                        height = (int)ReadBigEndian(data, body + 4);
                        bitDepth = data[body + 8];
                        colorType = data[body + 9];
                        interlace = data[body + 12];
                        break;
                    case "PLTE":
                        palette = data.AsSpan(body, length).ToArray();
                        break;
                    case "tRNS":
                        transparency = data.AsSpan(body, length).ToArray();
                        break;
                    case "IDAT":
                        idat.Write(data, body, length);
                        break;
                }
                if (type == "IEND")
                {
                    break;
                }
                pos = body + length + 4;
            }
            if (width <= 0 || height <= 0 || interlace != 0 || (bitDepth != 8 && !(colorType == 3 && bitDepth < 8)))
            {
                return false;
            }
            int channels = colorType switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
            if (channels == 0 || (colorType == 3 && palette == null))
            {
                return false;
            }
            int bitsPerPixel = channels * bitDepth;
            int stride = (width * bitsPerPixel + 7) / 8;
            int bpp = Math.Max(1, bitsPerPixel / 8);
            var rows = new byte[height * stride];
            try
            {
                idat.Position = 0;
                using var z = new ZLibStream(idat, CompressionMode.Decompress);
                var prior = new byte[stride];
                var row = new byte[stride];
                for (int y = 0; y < height; y++)
                {
                    int filter = z.ReadByte();
                    z.ReadExactly(row, 0, stride);
                    Unfilter(filter, row, prior, bpp);
                    Buffer.BlockCopy(row, 0, rows, y * stride, stride);
                    (prior, row) = (row, prior);
                }
            }
            catch (Exception e) when (e is InvalidDataException || e is EndOfStreamException || e is ArgumentException)
            {
                return false;
            }
            rgbaTopDown = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                int r = y * stride;
                for (int x = 0; x < width; x++)
                {
                    int o = (y * width + x) * 4;
                    switch (colorType)
                    {
                        case 0:
                            byte gray = rows[r + x];
                            rgbaTopDown[o] = rgbaTopDown[o + 1] = rgbaTopDown[o + 2] = gray;
                            rgbaTopDown[o + 3] = 255;
                            break;
                        case 2:
                            rgbaTopDown[o] = rows[r + x * 3];
                            rgbaTopDown[o + 1] = rows[r + x * 3 + 1];
                            rgbaTopDown[o + 2] = rows[r + x * 3 + 2];
                            rgbaTopDown[o + 3] = 255;
                            break;
                        case 3:
                            int bit = x * bitDepth;
                            int index = (rows[r + bit / 8] >> (8 - bitDepth - bit % 8)) & ((1 << bitDepth) - 1);
                            if (index * 3 + 2 < palette.Length)
                            {
                                rgbaTopDown[o] = palette[index * 3];
                                rgbaTopDown[o + 1] = palette[index * 3 + 1];
                                rgbaTopDown[o + 2] = palette[index * 3 + 2];
                            }
                            // Here a tRNS chunk is applied only to palette images, so grayscale
                            // and RGB pixels come out fully opaque. The PNG standard instead makes
                            // pixels that match the tRNS key colour fully transparent.
                            rgbaTopDown[o + 3] = transparency != null && index < transparency.Length ? transparency[index] : (byte)255;
                            break;
                        case 4:
                            rgbaTopDown[o] = rgbaTopDown[o + 1] = rgbaTopDown[o + 2] = rows[r + x * 2];
                            rgbaTopDown[o + 3] = rows[r + x * 2 + 1];
                            break;
                        default:
                            Buffer.BlockCopy(rows, r + x * 4, rgbaTopDown, o, 4);
                            break;
                    }
                }
            }
            return true;
        }

        private static void Unfilter(int filter, byte[] row, byte[] prior, int bpp)
        {
            for (int i = 0; i < row.Length; i++)
            {
                int a = i >= bpp ? row[i - bpp] : 0;
                int b = prior[i];
                int c = i >= bpp ? prior[i - bpp] : 0;
                row[i] = filter switch
                {
                    0 => row[i],
                    1 => (byte)(row[i] + a),
                    2 => (byte)(row[i] + b),
                    3 => (byte)(row[i] + ((a + b) >> 1)),
                    4 => (byte)(row[i] + Paeth(a, b, c)),
                    _ => throw new InvalidDataException("PNG filter " + filter)
                };
            }
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        private static void WriteChunk(Stream output, string type, byte[] body)
        {
            var head = new byte[8];
            WriteBigEndian(head, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            output.Write(head, 0, 8);
            output.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8; i++)
            {
                crc = CrcTable[(crc ^ head[i]) & 0xFF] ^ (crc >> 8);
            }
            foreach (var b in body)
            {
                crc = CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            var tail = new byte[4];
            WriteBigEndian(tail, 0, crc ^ 0xFFFFFFFF);
            output.Write(tail, 0, 4);
        }

        private static uint[] BuildCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint ReadBigEndian(byte[] buffer, int offset) =>
            (uint)(buffer[offset] << 24 | buffer[offset + 1] << 16 | buffer[offset + 2] << 8 | buffer[offset + 3]);
    }
}
