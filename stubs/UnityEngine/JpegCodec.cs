// Stand-in for the engine's JPEG decoder behind Texture2D.LoadImage (baseline sequential, Huffman, 8-bit, any sampling).
using System;

namespace UnityEngine
{
    internal static class JpegCodec
    {
        private static readonly int[] ZigZag =
        {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
        };

        private sealed class Huffman
        {
            public readonly int[] MaxCode = new int[18];
            public readonly int[] ValPtr = new int[17];
            public readonly int[] MinCode = new int[17];
            public byte[] Values;
        }

        private sealed class Component
        {
            public int Id, H, V, Quant, Dc, Ac, Pred;
            public byte[] Plane;
            public int Stride;
        }

        private sealed class BitReader
        {
            private readonly byte[] _d;
            private int _bits, _count;

            public BitReader(byte[] d, int pos)
            {
                _d = d;
                Pos = pos;
            }

            public int Pos { get; private set; }

            public void Reset()
            {
                _bits = 0;
                _count = 0;
            }

            public int Bit()
            {
                if (_count == 0)
                {
                    int b = Pos < _d.Length ? _d[Pos++] : 0;
                    if (b == 0xFF)
                    {
                        int next = Pos < _d.Length ? _d[Pos] : 0;
                        if (next == 0)
                        {
                            Pos++;
                        }
                        else
                        {
                            Pos--;
                            b = 0;
                        }
                    }
                    _bits = b;
                    _count = 8;
                }
                _count--;
                return (_bits >> _count) & 1;
            }

            public int Bits(int n)
            {
                int v = 0;
                for (int i = 0; i < n; i++)
                {
                    v = (v << 1) | Bit();
                }
                return v;
            }

            public void SkipMarker()
            {
                Reset();
                while (Pos + 1 < _d.Length && !(_d[Pos] == 0xFF && _d[Pos + 1] >= 0xD0 && _d[Pos + 1] <= 0xD7))
                {
                    Pos++;
                }
                Pos += 2;
            }
        }

        public static bool TryDecode(byte[] d, out int width, out int height, out byte[] rgbaTopDown)
        {
            width = height = 0;
            rgbaTopDown = null;
            if (d == null || d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            try
            {
                return Decode(d, out width, out height, out rgbaTopDown);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is InvalidOperationException || e is NullReferenceException)
            {
                return false;
            }
        }

        private static bool Decode(byte[] d, out int width, out int height, out byte[] rgba)
        {
            width = height = 0;
            rgba = null;
            var quant = new int[4][];
            var dcTables = new Huffman[4];
            var acTables = new Huffman[4];
            Component[] comps = null;
            int restart = 0, hMax = 1, vMax = 1;
            int pos = 2;
            while (pos + 4 <= d.Length)
            {
                if (d[pos] != 0xFF)
                {
                    pos++;
                    continue;
                }
                int marker = d[pos + 1];
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF)
                {
                    pos += marker == 0xFF ? 1 : 2;
                    continue;
                }
                if (marker == 0xD9)
                {
                    break;
                }
                int len = d[pos + 2] << 8 | d[pos + 3];
                int seg = pos + 4, end = pos + 2 + len;
                switch (marker)
                {
                    case 0xDB:
                        for (int p = seg; p < end;)
                        {
                            int pq = d[p] >> 4, tq = d[p] & 15;
                            p++;
                            var table = new int[64];
                            for (int i = 0; i < 64; i++)
                            {
                                table[ZigZag[i]] = pq == 0 ? d[p++] : (d[p++] << 8 | d[p++]);
                            }
                            quant[tq] = table;
                        }
                        break;
                    case 0xC4:
                        for (int p = seg; p < end;)
                        {
                            int tc = d[p] >> 4, th = d[p] & 15;
                            var counts = new int[17];
                            int total = 0;
                            for (int i = 1; i <= 16; i++)
                            {
                                counts[i] = d[p + i];
                                total += counts[i];
                            }
                            var h = new Huffman { Values = new byte[total] };
                            Array.Copy(d, p + 17, h.Values, 0, total);
                            int code = 0, k = 0;
                            for (int l = 1; l <= 16; l++)
                            {
                                h.ValPtr[l] = k;
                                h.MinCode[l] = code;
                                code += counts[l];
                                k += counts[l];
                                h.MaxCode[l] = counts[l] > 0 ? code - 1 : -1;
                                code <<= 1;
                            }
                            (tc == 0 ? dcTables : acTables)[th] = h;
                            p += 17 + total;
                        }
                        break;
                    case 0xC0:
                    case 0xC1:
                        if (d[seg] != 8)
                        {
                            return false;
                        }
                        height = d[seg + 1] << 8 | d[seg + 2];
                        width = d[seg + 3] << 8 | d[seg + 4];
                        comps = new Component[d[seg + 5]];
                        for (int i = 0; i < comps.Length; i++)
                        {
                            int c = seg + 6 + i * 3;
                            comps[i] = new Component { Id = d[c], H = d[c + 1] >> 4, V = d[c + 1] & 15, Quant = d[c + 2] };
                            hMax = Math.Max(hMax, comps[i].H);
                            vMax = Math.Max(vMax, comps[i].V);
                        }
                        break;
                    case 0xC2:
                    case 0xC3:
                    case 0xC5:
                    case 0xC6:
                    case 0xC7:
                    case 0xC9:
                    case 0xCA:
                    case 0xCB:
                    case 0xCD:
                    case 0xCE:
                    case 0xCF:
                        return false;
                    case 0xDD:
                        restart = d[seg] << 8 | d[seg + 1];
                        break;
                    case 0xDA:
                        if (comps == null || width <= 0 || height <= 0)
                        {
                            return false;
                        }
                        int ns = d[seg];
                        var scan = new Component[ns];
                        for (int i = 0; i < ns; i++)
                        {
                            int id = d[seg + 1 + i * 2], tables = d[seg + 2 + i * 2];
                            scan[i] = Array.Find(comps, c => c.Id == id);
                            scan[i].Dc = tables >> 4;
                            scan[i].Ac = tables & 15;
                        }
                        int mcuW = 8 * hMax, mcuH = 8 * vMax;
                        int mcusX = (width + mcuW - 1) / mcuW, mcusY = (height + mcuH - 1) / mcuH;
                        foreach (var c in comps)
                        {
                            c.Stride = mcusX * c.H * 8;
                            c.Plane ??= new byte[c.Stride * mcusY * c.V * 8];
                        }
                        var reader = new BitReader(d, end);
                        var block = new int[64];
                        int mcu = 0;
                        for (int my = 0; my < mcusY; my++)
                        {
                            for (int mx = 0; mx < mcusX; mx++, mcu++)
                            {
                                if (restart > 0 && mcu > 0 && mcu % restart == 0)
                                {
                                    reader.SkipMarker();
                                    foreach (var c in scan)
                                    {
                                        c.Pred = 0;
                                    }
                                }
                                foreach (var c in scan)
                                {
                                    int bh = ns == 1 ? 1 : c.H, bv = ns == 1 ? 1 : c.V;
                                    for (int by = 0; by < bv; by++)
                                    {
                                        for (int bx = 0; bx < bh; bx++)
                                        {
                                            DecodeBlock(reader, c, dcTables[c.Dc], acTables[c.Ac], quant[c.Quant], block);
                                            int x0 = (mx * (ns == 1 ? 1 : c.H) + bx) * 8, y0 = (my * (ns == 1 ? 1 : c.V) + by) * 8;
                                            if (ns == 1)
                                            {
                                                x0 = mcu % mcusX * 8;
                                                y0 = mcu / mcusX * 8;
                                            }
                                            Idct(block, c.Plane, c.Stride, x0, y0);
                                        }
                                    }
                                }
                            }
                        }
                        pos = reader.Pos;
                        continue;
                }
                pos = end;
            }
            if (comps == null || comps.Length == 0 || comps[0].Plane == null)
            {
                return false;
            }
            rgba = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int o = (y * width + x) * 4;
                    float Y = Sample(comps[0], x, y, hMax, vMax);
                    if (comps.Length >= 3)
                    {
                        float cb = Sample(comps[1], x, y, hMax, vMax) - 128, cr = Sample(comps[2], x, y, hMax, vMax) - 128;
                        rgba[o] = Clamp(Y + 1.402f * cr);
                        rgba[o + 1] = Clamp(Y - 0.344136f * cb - 0.714136f * cr);
                        rgba[o + 2] = Clamp(Y + 1.772f * cb);
                    }
                    else
                    {
                        rgba[o] = rgba[o + 1] = rgba[o + 2] = Clamp(Y);
                    }
                    rgba[o + 3] = 255;
                }
            }
            return true;
        }

        private static float Sample(Component c, int x, int y, int hMax, int vMax) => c.Plane[y * c.V / vMax * c.Stride + x * c.H / hMax];

        private static int DecodeSymbol(BitReader reader, Huffman h)
        {
            int code = 0;
            for (int l = 1; l <= 16; l++)
            {
                code = (code << 1) | reader.Bit();
                if (h.MaxCode[l] >= 0 && code <= h.MaxCode[l] && code >= h.MinCode[l])
                {
                    return h.Values[h.ValPtr[l] + code - h.MinCode[l]];
                }
            }
            throw new InvalidOperationException("bad Huffman code");
        }

        private static int Extend(int v, int bits) => bits == 0 ? 0 : v < (1 << (bits - 1)) ? v - (1 << bits) + 1 : v;

        private static void DecodeBlock(BitReader reader, Component c, Huffman dc, Huffman ac, int[] q, int[] block)
        {
            Array.Clear(block, 0, 64);
            int t = DecodeSymbol(reader, dc);
            c.Pred += Extend(reader.Bits(t), t);
            block[0] = c.Pred * q[0];
            for (int k = 1; k < 64;)
            {
                int rs = DecodeSymbol(reader, ac);
                int r = rs >> 4, s = rs & 15;
                if (s == 0)
                {
                    if (r != 15)
                    {
                        break;
                    }
                    k += 16;
                    continue;
                }
                k += r;
                if (k > 63)
                {
                    break;
                }
                block[ZigZag[k]] = Extend(reader.Bits(s), s) * q[ZigZag[k]];
                k++;
            }
        }

        private static void Idct(int[] block, byte[] plane, int stride, int x0, int y0)
        {
            var tmp = new float[64];
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    float sum = 0;
                    for (int u = 0; u < 8; u++)
                    {
                        float cu = u == 0 ? 0.70710678f : 1;
                        sum += cu * block[y * 8 + u] * (float)Math.Cos((2 * x + 1) * u * Math.PI / 16);
                    }
                    tmp[y * 8 + x] = sum / 2;
                }
            }
            for (int x = 0; x < 8; x++)
            {
                for (int y = 0; y < 8; y++)
                {
                    float sum = 0;
                    for (int v = 0; v < 8; v++)
                    {
                        float cv = v == 0 ? 0.70710678f : 1;
                        sum += cv * tmp[v * 8 + x] * (float)Math.Cos((2 * y + 1) * v * Math.PI / 16);
                    }
                    int px = x0 + x, py = y0 + y;
                    if (py * stride + px < plane.Length && px < stride)
                    {
                        plane[py * stride + px] = Clamp(sum / 2 + 128);
                    }
                }
            }
        }

        private static byte Clamp(float v) => (byte)(v < 0 ? 0 : v > 255 ? 255 : v + 0.5f > 255 ? 255 : (int)(v + 0.5f));
    }
}
