// Stand-in for the engine's font reader: metrics and advance widths read from a TrueType/OpenType file's head, hhea, cmap and hmtx tables.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    internal sealed class FontFile
    {
        private readonly Dictionary<int, int> _glyphs = new Dictionary<int, int>();
        private ushort[] _advances = Array.Empty<ushort>();

        public int UnitsPerEm { get; private set; } = 1000;

        public int Ascender { get; private set; } = 800;

        public int Descender { get; private set; } = -200;

        public int LineGap { get; private set; }

        public int DefaultAdvance { get; private set; } = 500;

        public static FontFile Read(byte[] data)
        {
            var font = new FontFile();
            if (data == null || data.Length < 12)
            {
                return font;
            }
            try
            {
                font.Parse(data);
            }
            catch (IndexOutOfRangeException)
            {
            }
            return font;
        }

        public int Advance(int codePoint)
        {
            if (_glyphs.TryGetValue(codePoint, out int glyph) && _advances.Length > 0)
            {
                return _advances[Math.Min(glyph, _advances.Length - 1)];
            }
            return DefaultAdvance;
        }

        private void Parse(byte[] d)
        {
            int tables = U16(d, 4);
            var offsets = new Dictionary<string, int>();
            for (int i = 0; i < tables; i++)
            {
                int entry = 12 + i * 16;
                offsets[Encoding.ASCII.GetString(d, entry, 4)] = (int)U32(d, entry + 8);
            }
            if (offsets.TryGetValue("head", out int head))
            {
                UnitsPerEm = Math.Max(1, U16(d, head + 18));
            }
            int metrics = 0;
            if (offsets.TryGetValue("hhea", out int hhea))
            {
                Ascender = S16(d, hhea + 4);
                Descender = S16(d, hhea + 6);
                LineGap = S16(d, hhea + 8);
                metrics = U16(d, hhea + 34);
            }
            if (offsets.TryGetValue("hmtx", out int hmtx) && metrics > 0)
            {
                _advances = new ushort[metrics];
                for (int i = 0; i < metrics; i++)
                {
                    _advances[i] = (ushort)U16(d, hmtx + i * 4);
                }
                DefaultAdvance = _advances[0] > 0 ? _advances[0] : UnitsPerEm / 2;
            }
            if (offsets.TryGetValue("cmap", out int cmap))
            {
                ReadCmap(d, cmap);
            }
        }

        private void ReadCmap(byte[] d, int cmap)
        {
            int count = U16(d, cmap + 2);
            int best = -1;
            for (int i = 0; i < count; i++)
            {
                int rec = cmap + 4 + i * 8;
                int platform = U16(d, rec), encoding = U16(d, rec + 2);
                int sub = cmap + (int)U32(d, rec + 4);
                int format = U16(d, sub);
                if ((platform == 3 && (encoding == 1 || encoding == 10)) || platform == 0)
                {
                    if (format == 12 || (format == 4 && best < 0))
                    {
                        best = sub;
                    }
                }
            }
            if (best < 0)
            {
                return;
            }
            if (U16(d, best) == 12)
            {
                long groups = U32(d, best + 12);
                for (long g = 0; g < groups; g++)
                {
                    int rec = best + 16 + (int)g * 12;
                    long start = U32(d, rec), end = U32(d, rec + 4), glyph = U32(d, rec + 8);
                    for (long c = start; c <= end && c - start < 0x10000; c++)
                    {
                        _glyphs[(int)c] = (int)(glyph + c - start);
                    }
                }
                return;
            }
            int segX2 = U16(d, best + 6);
            int ends = best + 14, starts = ends + segX2 + 2, deltas = starts + segX2, rangeOffsets = deltas + segX2;
            for (int s = 0; s < segX2 / 2; s++)
            {
                int end = U16(d, ends + s * 2), start = U16(d, starts + s * 2);
                int delta = S16(d, deltas + s * 2), rangeOffset = U16(d, rangeOffsets + s * 2);
                for (int c = start; c <= end && c != 0xFFFF; c++)
                {
                    int glyph;
                    if (rangeOffset == 0)
                    {
                        glyph = (c + delta) & 0xFFFF;
                    }
                    else
                    {
                        int at = rangeOffsets + s * 2 + rangeOffset + (c - start) * 2;
                        glyph = U16(d, at);
                        glyph = glyph == 0 ? 0 : (glyph + delta) & 0xFFFF;
                    }
                    if (glyph != 0)
                    {
                        _glyphs[c] = glyph;
                    }
                }
            }
        }

        private static int U16(byte[] d, int o) => d[o] << 8 | d[o + 1];

        private static int S16(byte[] d, int o) => (short)(d[o] << 8 | d[o + 1]);

        private static long U32(byte[] d, int o) => (long)(uint)(d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3]);
    }
}
