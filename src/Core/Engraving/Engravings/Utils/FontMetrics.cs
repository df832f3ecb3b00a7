/*
 * Parses a TrueType/OpenType font held in a byte array and measures strings set in it at a given
 * font size, giving width, ink height and descent below the baseline. The constructor walks the
 * table directory and reads the needed values from the head, hhea, maxp, hmtx and OS/2 tables. It
 * picks one cmap subtable and, if the font has them, builds a kerning map from the kern table and
 * a ligature trie from GSUB. Measuring turns characters into glyph indices through the cmap,
 * replaces ligature sequences, sums advances plus kerning, and reads glyph vertical bounds from
 * loca/glyf on demand. The font bytes are kept for those later reads, and the bounds are cached
 * per glyph.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings.Utils {
  public sealed class FontMetrics {
    public readonly string FontName;
    public readonly ushort UnitsPerEm;

    private readonly short _ascender;
    private readonly short _descender;
    /// <summary>
    /// One advance per glyph in font units, indexed by glyph id and sized to maxp's numGlyphs, so
    /// it also bounds which glyph ids the measuring code accepts.
    /// </summary>
    private readonly ushort[] _advanceWidths;

    private readonly byte[] _fontBytes;
    private readonly short _indexToLocFormat;
    /// <summary>
    /// Table offsets stay at -1 when the table is absent from the directory or reaches past the end
    /// of the buffer; callers test for a negative value before using them.
    /// </summary>
    private readonly long _glyfOffset = -1L;
    private readonly long _locaOffset = -1L;
    private readonly long _os2Offset = -1L;
    /// <summary>
    /// Filled lazily by TryGetGlyphYMinMax; it holds only glyphs that have an outline.
    /// </summary>
    private readonly Dictionary<int, (short yMin,short yMax)> _glyphBoxCache = new();
    private readonly short _os2TypoAscender;
    private readonly short _os2TypoDescender;

    private readonly long _kernOffset = -1L;
    private readonly long _gsubOffset = -1L;

    private CmapKind _cmapKind = CmapKind.None;

    private ushort[] _f4EndCode  = Array.Empty<ushort>();
    private ushort[] _f4StartCode= Array.Empty<ushort>();
    /// <summary>
    /// Absolute positions in _fontBytes. Format 4 idRangeOffset values count from each entry's own
    /// position, so GetGlyphIndex needs where that array starts.
    /// </summary>
    private int      _f4GlyphIdArrayOffset;
    private int      _f4IdRangeOffsetStart;
    private ushort[] _f4IdRangeOffset = Array.Empty<ushort>();
    private short[]  _f4IdDelta       = Array.Empty<short>();

    private struct Seg12 { public uint StartChar, EndChar, StartGlyph; }
    private Seg12[]  _f12Segments     = Array.Empty<Seg12>();

    /// <summary>
    /// Key is (left glyph &lt;&lt; 16) | right glyph, in font units. The field is null when the
    /// font has no usable horizontal format 0 kerning.
    /// </summary>
    private Dictionary<uint, short> _kernPairs;

    /// <summary>
    /// Root of a trie keyed by glyph ids. It is null when GSUB is missing, unreadable or has no
    /// liga/clig lookups for the first script.
    /// </summary>
    private LigNode _ligaRoot;

    public ZSize MeasureText(string text, float fontSize) {
      float _;
      return MeasureText(text, fontSize, out _);
    }

    public float MeasureDescent(string text, float fontSize) {
      float d;
      MeasureText(text, fontSize, out d);
      return d;
    }

    /// <summary>
    /// Width is the sum of scaled advances plus kerning. Height is the ink extent from the lowest
    /// yMin to the highest yMax of glyphs with outlines. With no outlined glyph, such as an empty
    /// string or only spaces, height falls back to OS/2 typo ascender minus descender, or to hhea
    /// ascender minus descender when both typo values are zero.
    /// </summary>
    private ZSize MeasureText(string text, float fontSize, out float descent) {
      descent = 0f;

      var glyphs = MapTextToGlyphs(text);

      // Ligatures need at least two glyphs, and replacing them before the loop means kerning and
      // bounds use the ligature glyph.
      if (_ligaRoot != null && glyphs.Count > 1) {
        glyphs = ApplyLigatures(glyphs, _ligaRoot);
      }

      // Example: UnitsPerEm 1000 and fontSize 20 give scale 0.02, so advances of 500 and 600
      // measure 22.
      float scale = fontSize / UnitsPerEm;
      float adv = 0f;

      int measured = 0;
      short minY =  short.MaxValue;
      short maxY =  short.MinValue;

      int prev = -1;

      for (int i = 0; i < glyphs.Count; i++) {
        int gi = glyphs[i];
        // The unsigned cast also rejects negative indices. A glyph outside the table adds nothing
        // but still becomes prev for the next kerning lookup.
        if ((uint)gi < (uint)_advanceWidths.Length) {
          adv += _advanceWidths[gi];

          if (prev >= 0 && _kernPairs != null) {
            // Packs the pair exactly as TryParseKernFormat0 builds its keys.
            uint key = ((uint)prev << 16) | (uint)gi;
            if (_kernPairs.TryGetValue(key, out var k))
              adv += k;
          }

          if (TryGetGlyphYMinMax(gi, out var box)) {
            measured++;
            if (box.yMin < minY) minY = box.yMin;
            if (box.yMax > maxY) maxY = box.yMax;
          }
        }
        prev = gi;
      }

      adv *= scale;

      // Descent stays 0 unless some glyph reaches below the baseline. Example: minY -200 at scale
      // 0.02 gives 4.
      if (measured > 0 && minY < 0) {
        descent = (-minY) * scale;
      }

      float height;
      if (measured > 0 && maxY >= minY) {
        height = (maxY - minY) * scale;
      }
      else {
        height = (_os2TypoAscender != 0 || _os2TypoDescender != 0)
                 ? (_os2TypoAscender - _os2TypoDescender) * scale
                 : (_ascender - _descender) * scale;
      }

      return new ZSize(adv, height);
    }

    /// <summary>
    /// Reads yMin/yMax from the glyph header. Glyph 0, glyphs with empty outlines (equal loca start
    /// and end, as for a space) and offsets past the buffer give false and are not cached.
    /// </summary>
    private bool TryGetGlyphYMinMax(int glyphIndex, out (short yMin,short yMax) box) {
      if (glyphIndex <= 0 || _glyfOffset < 0 || _locaOffset < 0) {
        box = default;
        return false;
      }

      if (_glyphBoxCache.TryGetValue(glyphIndex, out box))
        return true;

      int start, end;
      // Short loca format stores offsets divided by two, so each is doubled. Entry i and entry i+1
      // bracket glyph i's data.
      if (_indexToLocFormat == 0) {
        int ofs = (int)(_locaOffset + glyphIndex * 2);
        if (ofs + 4 > _fontBytes.Length) { box = default; return false; }
        start = 2 * ((_fontBytes[ofs] << 8) | _fontBytes[ofs + 1]);
        end   = 2 * ((_fontBytes[ofs + 2] << 8) | _fontBytes[ofs + 3]);
      }
      else {
        int ofs = (int)(_locaOffset + glyphIndex * 4);
        if (ofs + 8 > _fontBytes.Length) { box = default; return false; }
        start = (_fontBytes[ofs] << 24) | (_fontBytes[ofs + 1] << 16) |
                (_fontBytes[ofs + 2] << 8) | _fontBytes[ofs + 3];
        end   = (_fontBytes[ofs + 4] << 24) | (_fontBytes[ofs + 5] << 16) |
                (_fontBytes[ofs + 6] << 8) | _fontBytes[ofs + 7];
      }

      if (start == end) { box = default; return false; }

      int glyphPos = (int)(_glyfOffset + start);
      // The glyph header is numberOfContours, xMin, yMin, xMax, yMax, two bytes each, so yMin sits
      // at +4, yMax at +8, and 10 bytes must be present.
      if (glyphPos + 10 > _fontBytes.Length) { box = default; return false; }

      int yMin = (short)((_fontBytes[glyphPos + 4] << 8) | _fontBytes[glyphPos + 5]);
      int yMax = (short)((_fontBytes[glyphPos + 8] << 8) | _fontBytes[glyphPos + 9]);

      box = ((short)yMin, (short)yMax);

      _glyphBoxCache[glyphIndex] = box;
      return true;
    }

    /// <summary>
    /// Reads everything needed for measuring up front and throws on data lacking the required
    /// tables or with a zero unitsPerEm, numberOfHMetrics or numGlyphs. Failures in the optional
    /// kern and GSUB parsing only leave those features off.
    /// </summary>
    public FontMetrics(string fn, byte[] fontData) {
      FontName = fn;

      if (fontData == null || fontData.Length < 12) {
        throw new ArgumentException($"Invalid font data {fontData}.");
      }

      _fontBytes = fontData;

      using var ms = new MemoryStream(fontData, writable: false);
      using var br = new BinaryReader(ms);

      // Offset table: sfntVersion, numTables, then searchRange, entrySelector and rangeShift,
      // which are not needed.
      _ = ReadUInt32BE(br);
      var numTables = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);

      long headOffset = -1, hheaOffset = -1, maxpOffset = -1, hmtxOffset = -1, cmapOffset = -1;

      for (int i = 0; i < numTables; i++) {
        // Each directory record is tag, checksum, offset and length, 16 bytes in all.
        var tag = Encoding.ASCII.GetString(br.ReadBytes(4));
        _ = ReadUInt32BE(br);
        uint offset = ReadUInt32BE(br);
        uint length = ReadUInt32BE(br);

        // A table that would run past the buffer is left unrecorded, so it counts as absent.
        if (offset + length > (uint)fontData.Length) continue;

        switch (tag) {
          case "head": headOffset = offset; break;
          case "hhea": hheaOffset = offset; break;
          case "maxp": maxpOffset = offset; break;
          case "hmtx": hmtxOffset = offset; break;
          case "cmap": cmapOffset = offset; break;
          case "glyf": _glyfOffset = offset; break;
          case "loca": _locaOffset = offset; break;
          case "OS/2": _os2Offset = offset; break;
          case "kern": _kernOffset = offset; break;
          case "GSUB": _gsubOffset = offset; break;
        }
      }

      if (headOffset < 0 || hheaOffset < 0 || maxpOffset < 0 || hmtxOffset < 0 || cmapOffset < 0) {
        throw new InvalidDataException("Required TTF/OTF tables not found (head/hhea/maxp/hmtx/cmap).");
      }

      // unitsPerEm sits 18 bytes into head, and indexToLocFormat at 50 selects 16-bit or 32-bit
      // loca entries.
      SeekSafe(ms, headOffset + 18, fontData.Length);
      UnitsPerEm = ReadUInt16BE(br);
      if (UnitsPerEm == 0) throw new InvalidDataException("unitsPerEm is zero.");

      SeekSafe(ms, headOffset + 50, fontData.Length);
      _indexToLocFormat = ReadInt16BE(br);

      if (_os2Offset >= 0) {
        // sTypoAscender and sTypoDescender start 68 bytes into OS/2; they stay 0 when OS/2 is
        // absent, which MeasureText treats as missing.
        SeekSafe(ms, _os2Offset + 68, fontData.Length);
        _os2TypoAscender  = ReadInt16BE(br);
        _os2TypoDescender = ReadInt16BE(br);
      }

      // hhea ascender and descender follow the 4-byte version; the third read skips lineGap.
      SeekSafe(ms, hheaOffset + 4, fontData.Length);
      _ascender = ReadInt16BE(br);
      _descender = ReadInt16BE(br);
      _ = ReadInt16BE(br);

      SeekSafe(ms, hheaOffset + 34, fontData.Length);
      ushort numberOfHMetrics = ReadUInt16BE(br);
      if (numberOfHMetrics == 0) throw new InvalidDataException("numberOfHMetrics is zero.");

      SeekSafe(ms, maxpOffset + 4, fontData.Length);
      ushort numGlyphs = ReadUInt16BE(br);
      if (numGlyphs == 0) throw new InvalidDataException("numGlyphs is zero.");

      _advanceWidths = new ushort[numGlyphs];
      SeekSafe(ms, hmtxOffset, fontData.Length);

      // hmtx holds numberOfHMetrics pairs of advance and left side bearing, then bare side
      // bearings for the remaining glyphs.
      for (int i = 0; i < numberOfHMetrics && i < numGlyphs; i++) {
        _advanceWidths[i] = ReadUInt16BE(br);
        _ = ReadInt16BE(br);
      }
      // Glyphs past the last full metric reuse its advance. Example: numGlyphs 5 and
      // numberOfHMetrics 3 give glyphs 3 and 4 the advance of glyph 2.
      var lastAdv = _advanceWidths[Math.Max(0, Math.Min(numberOfHMetrics - 1, _advanceWidths.Length - 1))];
      int remaining = Math.Max(0, numGlyphs - numberOfHMetrics);
      for (int i = 0; i < remaining; i++) {
        int idx = numberOfHMetrics + i;
        if (idx < _advanceWidths.Length) _advanceWidths[idx] = lastAdv;
        _ = ReadInt16BE(br);
      }

      ParseCmap(ms, br, cmapOffset, fontData.Length);

      if (_kernOffset >= 0) {
        TryParseKernFormat0(ms, br, _kernOffset, fontData.Length, out _kernPairs);
      }

      if (_gsubOffset >= 0) {
        _ligaRoot = TryParseGsubLigatures(ms, br, _gsubOffset, fontData.Length);
      }
    }

    /// <summary>
    /// Reads the encoding records, then chooses a subtable in this order: Windows full Unicode
    /// format 12, Windows BMP format 4, Unicode full format 12, Unicode BMP format 4, then any
    /// format 12, then any format 4. If none matches, the cmap kind stays None and GetGlyphIndex
    /// uses code points directly.
    /// </summary>
    private void ParseCmap(Stream ms, BinaryReader br, long cmapOffset, int len) {
      SeekSafe(ms, cmapOffset, len);
      _ = ReadUInt16BE(br);
      var numSubtables = ReadUInt16BE(br);

      var subs = new List<(ushort platform, ushort enc, uint offset)>(numSubtables);
      for (int i = 0; i < numSubtables; i++) {
        var platform = ReadUInt16BE(br);
        var enc = ReadUInt16BE(br);
        var offset = ReadUInt32BE(br);
        subs.Add((platform, enc, offset));
      }

      (long pos, int fmt) TrySelect(ushort plat, ushort enc, int targetFmt) {
        foreach (var s in subs) {
          if (s.platform != plat || s.enc != enc) continue;
          long p = cmapOffset + s.offset;
          if (p < 0 || p + 2 > len) continue;
          var save = ms.Position;
          SeekSafe(ms, p, len);
          ushort fmt = ReadUInt16BE(br);
          ms.Position = save;
          if (fmt == targetFmt) return (p, fmt);
        }
        return (-1, 0);
      }

      var (sub, fmt) = TrySelect(3, 10, 12);
      if (sub < 0) (sub, fmt) = TrySelect(3, 1, 4);
      if (sub < 0) (sub, fmt) = TrySelect(0, 4, 12);
      if (sub < 0) (sub, fmt) = TrySelect(0, 3, 4);
      if (sub < 0) {
        foreach (var s in subs) {
          long p = cmapOffset + s.offset;
          SeekSafe(ms, p, len);
          if (ReadUInt16BE(br) == 12) { sub = p; fmt = 12; break; }
        }
        if (sub < 0) {
          foreach (var s in subs) {
            long p = cmapOffset + s.offset;
            SeekSafe(ms, p, len);
            if (ReadUInt16BE(br) == 4) { sub = p; fmt = 4; break; }
          }
        }
        if (sub < 0) { _cmapKind = CmapKind.None; return; }
      }

      if (fmt == 12) {
        ParseCmapFormat12(ms, br, sub, len);
        return;
      }
      if (fmt == 4) {
        ParseCmapFormat4(ms, br, sub, len);
        return;
      }

      _cmapKind = CmapKind.None;
    }

    /// <summary>
    /// Skips format, reserved, length and language, then stores the groups. GetGlyphIndex
    /// binary-searches them, so it depends on the groups being in ascending code order as the font
    /// stores them.
    /// </summary>
    private void ParseCmapFormat12(Stream ms, BinaryReader br, long offset, int len) {
      _cmapKind = CmapKind.Format12;

      SeekSafe(ms, offset, len);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      _ = ReadUInt32BE(br);
      _ = ReadUInt32BE(br);

      uint numGroups = ReadUInt32BE(br);
      // Caps the count at 2^20 so a corrupt field cannot demand a huge allocation.
      if (numGroups > (1u << 20)) throw new InvalidDataException("cmap format 12: too many groups.");

      var segs = new List<Seg12>((int)numGroups);
      for (uint i = 0; i < numGroups; i++) {
        uint start = ReadUInt32BE(br);
        uint end   = ReadUInt32BE(br);
        uint gid   = ReadUInt32BE(br);
        segs.Add(new Seg12{ StartChar = start, EndChar = end, StartGlyph = gid });
      }
      _f12Segments = segs.ToArray();
    }

    private void ParseCmapFormat4(Stream ms, BinaryReader br, long offset, int len) {
      _cmapKind = CmapKind.Format4;

      SeekSafe(ms, offset, len);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      // The font stores segCount doubled; the next three fields, searchRange, entrySelector and
      // rangeShift, are skipped.
      ushort segCount = (ushort)(ReadUInt16BE(br) / 2);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);
      _ = ReadUInt16BE(br);

      _f4EndCode = new ushort[segCount];
      for (int i = 0; i < segCount; i++) _f4EndCode[i] = ReadUInt16BE(br);
      // Skips the reserved pad between endCode and startCode.
      _ = ReadUInt16BE(br);

      _f4StartCode = new ushort[segCount];
      for (int i = 0; i < segCount; i++) _f4StartCode[i] = ReadUInt16BE(br);

      _f4IdDelta = new short[segCount];
      for (int i = 0; i < segCount; i++) _f4IdDelta[i] = ReadInt16BE(br);

      _f4IdRangeOffset = new ushort[segCount];
      _f4IdRangeOffsetStart = (int)ms.Position;
      for (int i = 0; i < segCount; i++) _f4IdRangeOffset[i] = ReadUInt16BE(br);

      _f4GlyphIdArrayOffset = (int)ms.Position;
    }

    /// <summary>
    /// Returns 0, the missing-glyph index, for unmapped code points. In format 4 a zero
    /// idRangeOffset maps by code point plus idDelta modulo 65536. Otherwise the glyph id is read
    /// from glyphIdArray, found relative to the segment's own idRangeOffset entry. Example: segment
    /// 2, ro 6 and codePoint start+1 read at _f4IdRangeOffsetStart + 4 + (3 + 1) * 2.
    /// </summary>
    private int GetGlyphIndex(int codePoint) {
      if (_cmapKind == CmapKind.Format12 && _f12Segments != null) {
        int lo = 0, hi = _f12Segments.Length - 1;
        while (lo <= hi) {
          int mid = (lo + hi) >> 1;
          var g = _f12Segments[mid];
          if (codePoint < g.StartChar) hi = mid - 1;
          else if (codePoint > g.EndChar) lo = mid + 1;
          else return (int)g.StartGlyph + (codePoint - (int)g.StartChar);
        }
        return 0;
      }

      if (_cmapKind == CmapKind.Format4 && _f4EndCode != null && _f4EndCode.Length > 0) {
        int seg = FindSegmentIndexF4(codePoint);
        if (seg < 0) return 0;

        ushort start = _f4StartCode[seg];
        ushort end   = _f4EndCode[seg];
        if (codePoint < start || codePoint > end) return 0;

        ushort ro = _f4IdRangeOffset[seg];
        short delta = _f4IdDelta[seg];

        if (ro == 0) {
          return (ushort)((codePoint + delta) & 0xFFFF);
        }

        int roSelfPos = _f4IdRangeOffsetStart + seg * 2;
        int idx = (ro / 2) + (codePoint - start);
        int glyphIdPos = roSelfPos + (idx * 2);
        if (glyphIdPos + 2 > _fontBytes.Length) return 0;

        ushort glyphId = (ushort)((_fontBytes[glyphIdPos] << 8) | _fontBytes[glyphIdPos + 1]);
        if (glyphId == 0) return 0;
        return (ushort)((glyphId + delta) & 0xFFFF);
      }

      // With no usable cmap the code point itself is used as a glyph index when it lies within the
      // glyph count.
      return (codePoint >= 0 && codePoint < _advanceWidths.Length) ? codePoint : 0;
    }

    /// <summary>
    /// Lower-bound search for the first segment whose endCode is at or above the code point, then
    /// checks that it really starts at or before it. Example: endCodes [0x7A, 0xFFFF] with
    /// startCodes [0x61, 0xFFFF] put 0x41 in segment 0 but below its start, so the result is -1.
    /// </summary>
    private int FindSegmentIndexF4(int codePoint) {
      int lo = 0, hi = _f4EndCode.Length - 1;
      while (lo <= hi) {
        int mid = (lo + hi) >> 1;
        if (codePoint <= _f4EndCode[mid]) hi = mid - 1;
        else lo = mid + 1;
      }
      int idx = lo;
      if (idx < 0 || idx >= _f4StartCode.Length) return -1;
      if (codePoint < _f4StartCode[idx] || codePoint > _f4EndCode[idx]) return -1;
      return idx;
    }

    /// <summary>
    /// Reads only version 0 kern tables and, within them, horizontal format 0 subtables, skipping
    /// others by their stored length. Duplicate pairs keep the last value. Any read failure yields
    /// null, since pairs is assigned only at the end.
    /// </summary>
    private static void TryParseKernFormat0(Stream ms, BinaryReader br, long kernOffset, int len,
                                            out Dictionary<uint, short> pairs) {
      pairs = null;
      try {
        SeekSafe(ms, kernOffset, len);
        ushort version = ReadUInt16BE(br);
        if (version != 0) return;
        ushort nTables = ReadUInt16BE(br);

        var dict = new Dictionary<uint, short>(1024);

        for (int t = 0; t < nTables; t++) {
          long tableStart = ms.Position;
          _ = ReadUInt16BE(br);
          ushort subLength  = ReadUInt16BE(br);
          ushort coverage   = ReadUInt16BE(br);

          // The coverage word carries the subtable format in its high byte and the horizontal flag
          // in bit 0.
          int format = (coverage >> 8) & 0xFF;
          bool horizontal = (coverage & 0x0001) != 0;

          if (!horizontal || format != 0) {
            ms.Position = tableStart + subLength;
            continue;
          }

          // nPairs is followed by searchRange, entrySelector and rangeShift, which are not needed
          // for a dictionary lookup.
          ushort nPairs = ReadUInt16BE(br);
          _ = ReadUInt16BE(br);
          _ = ReadUInt16BE(br);
          _ = ReadUInt16BE(br);

          for (int i = 0; i < nPairs; i++) {
            ushort left = ReadUInt16BE(br);
            ushort right = ReadUInt16BE(br);
            short value = ReadInt16BE(br);
            uint key = ((uint)left << 16) | right;
            dict[key] = value;
          }

          ms.Position = tableStart + subLength;
        }

        if (dict.Count > 0) pairs = dict;
      }
      catch {
      }
    }

    /// <summary>
    /// A trie node: the path from the root spells a glyph sequence, and LigGlyph is set when that
    /// sequence ends a ligature.
    /// </summary>
    private sealed class LigNode {
      public int? LigGlyph;
      public Dictionary<int, LigNode> Next = new();
    }

    /// <summary>
    /// Collects lookups of the liga and clig features enabled by the first script's default
    /// LangSys, or by its first LangSys record when no default exists. It then merges every
    /// ligature substitution subtable (lookup type 4) of those lookups into one trie. Any read
    /// error, a zero major version or no matching feature gives null.
    /// </summary>
    private LigNode TryParseGsubLigatures(
      Stream ms, BinaryReader br, long gsubOffset, int len
    ) {
      // LangSys is lookupOrder, requiredFeatureIndex (0xFFFF meaning none), then the feature index
      // list. Both kinds of index enable a feature.
      void ReadLangSys(long featureListPos, long langPos, int dt, HashSet<ushort> enabled) {
        SeekSafe(ms, langPos, dt);
        _ = ReadUInt16BE(br);
        ushort reqIdx = ReadUInt16BE(br);
        ushort fCount = ReadUInt16BE(br);
        if (reqIdx != 0xFFFF) enabled.Add(reqIdx);
        for (int i = 0; i < fCount; i++) {
          ushort featIdx = ReadUInt16BE(br);
          enabled.Add(featIdx);
        }
      }

      void ParseLigatureSubtable(Stream ms, BinaryReader br, long subPos, int slen, LigNode rootNode) {
        // Coverage format 1 lists glyphs and format 2 lists ranges. The result's order gives each
        // glyph's coverage index, which pairs it with the ligature set at the same position. Other
        // formats yield an empty list.
        List<int> ReadCoverage(long covPos, int covLen) {
          SeekSafe(ms, covPos, covLen);
          ushort fmt = ReadUInt16BE(br);
          var outList = new List<int>();
          if (fmt == 1) {
            ushort gc = ReadUInt16BE(br);
            for (int i = 0; i < gc; i++) outList.Add(ReadUInt16BE(br));
          } else if (fmt == 2) {
            ushort rc = ReadUInt16BE(br);
            for (int i = 0; i < rc; i++) {
              ushort s = ReadUInt16BE(br);
              ushort e = ReadUInt16BE(br);
              _ = ReadUInt16BE(br);
              for (int g = s; g <= e; g++) outList.Add(g);
            }
          }
          return outList;
        }

        SeekSafe(ms, subPos, slen);
        _ = ReadUInt16BE(br);
        ushort covOffset = ReadUInt16BE(br);
        ushort ligSetCnt = ReadUInt16BE(br);
        var ligSetOffsets = new ushort[ligSetCnt];
        for (int i = 0; i < ligSetCnt; i++) ligSetOffsets[i] = ReadUInt16BE(br);

        var covered = ReadCoverage(subPos + covOffset, slen);

        // The i-th ligature set belongs to the i-th covered glyph. Sets beyond the coverage list
        // have no first glyph and are skipped.
        for (int si = 0; si < ligSetCnt; si++) {
          if (si >= covered.Count) break;
          int firstGlyph = covered[si];
          long setPos = subPos + ligSetOffsets[si];

          SeekSafe(ms, setPos, slen);
          ushort ligCount = ReadUInt16BE(br);
          var ligOffsets = new ushort[ligCount];
          for (int li = 0; li < ligCount; li++) ligOffsets[li] = ReadUInt16BE(br);

          for (int li = 0; li < ligCount; li++) {
            long ligPos = setPos + ligOffsets[li];
            SeekSafe(ms, ligPos, slen);
            ushort ligGlyph  = ReadUInt16BE(br);
            ushort compCount = ReadUInt16BE(br);
            // A ligature record stores the first glyph implicitly through coverage and the
            // remaining compCount-1 components explicitly. A single component would replace
            // nothing, so it is ignored.
            if (compCount >= 2) {
              var seq = new int[compCount];
              seq[0] = firstGlyph;
              for (int c = 1; c < compCount; c++) seq[c] = ReadUInt16BE(br);

              var node = rootNode;
              for (int k = 0; k < seq.Length; k++) {
                int gid = seq[k];
                if (!node.Next.TryGetValue(gid, out var child)) {
                  child = new LigNode();
                  node.Next[gid] = child;
                }
                node = child;
              }
              // A later ligature with the same component sequence overwrites an earlier one.
              node.LigGlyph = ligGlyph;
            }
          }
        }
      }

      try {
        SeekSafe(ms, gsubOffset, len);
        ushort verMajor = ReadUInt16BE(br);
        _ = ReadUInt16BE(br);
        ushort scriptListOfs  = ReadUInt16BE(br);
        ushort featureListOfs = ReadUInt16BE(br);
        ushort lookupListOfs  = ReadUInt16BE(br);

        // Major version 0 marks data that is not a GSUB header, so there is nothing to read.
        if (verMajor == 0) return null;

        long scriptListPos  = gsubOffset + scriptListOfs;
        long featureListPos = gsubOffset + featureListOfs;
        long lookupListPos  = gsubOffset + lookupListOfs;

        var enabledFeatIdx = new HashSet<ushort>();

        SeekSafe(ms, scriptListPos, len);
        ushort scriptCount = ReadUInt16BE(br);
        var scripts = new List<(string tag, ushort offset)>((int)scriptCount);
        for (int i = 0; i < scriptCount; i++) {
          var tag = Encoding.ASCII.GetString(br.ReadBytes(4));
          ushort ofs = ReadUInt16BE(br);
          scripts.Add((tag, ofs));
        }
        if (scripts.Count == 0) return null;

        long scriptTablePos = scriptListPos + scripts[0].offset;

        SeekSafe(ms, scriptTablePos, len);
        ushort defLangOfs = ReadUInt16BE(br);
        ushort langCount  = ReadUInt16BE(br);

        if (defLangOfs != 0) {
          long langPos = scriptTablePos + defLangOfs;
          ReadLangSys(featureListPos, langPos, len, enabledFeatIdx);
        } else if (langCount > 0) {
          // pick the first LangSys record
          long recPos = ms.Position;
          var _tag = Encoding.ASCII.GetString(br.ReadBytes(4));
          ushort ofs = ReadUInt16BE(br);
          ReadLangSys(featureListPos, scriptTablePos + ofs, len, enabledFeatIdx);
        }

        if (enabledFeatIdx.Count == 0) return null;

        SeekSafe(ms, featureListPos, len);
        ushort featureCount = ReadUInt16BE(br);
        var featureRecords = new List<(string tag, ushort offset)>((int)featureCount);
        for (int i = 0; i < featureCount; i++) {
          var tag = Encoding.ASCII.GetString(br.ReadBytes(4));
          ushort ofs = ReadUInt16BE(br);
          featureRecords.Add((tag, ofs));
        }

        var lookupIndices = new List<ushort>();
        // Feature indices from LangSys refer to positions in this feature list, hence the
        // index-based walk.
        for (ushort idx = 0; idx < featureRecords.Count; idx++) {
          if (!enabledFeatIdx.Contains(idx)) continue;
          var (tag, ofs) = featureRecords[idx];
          if (tag != "liga" && tag != "clig") continue;

          long featTable = featureListPos + ofs;
          SeekSafe(ms, featTable, len);
          _ = ReadUInt16BE(br);
          ushort lkCount = ReadUInt16BE(br);
          for (int l = 0; l < lkCount; l++) {
            ushort li = ReadUInt16BE(br);
            lookupIndices.Add(li);
          }
        }

        if (lookupIndices.Count == 0) return null;

        SeekSafe(ms, lookupListPos, len);
        ushort lkCountAll = ReadUInt16BE(br);
        var lookupOffsets = new ushort[lkCountAll];
        for (int i = 0; i < lkCountAll; i++) lookupOffsets[i] = ReadUInt16BE(br);

        var root = new LigNode();

        foreach (var li in lookupIndices) {
          if (li >= lkCountAll) continue;

          long lookupPos = lookupListPos + lookupOffsets[li];
          SeekSafe(ms, lookupPos, len);
          ushort lookupType = ReadUInt16BE(br);
          _ = ReadUInt16BE(br);
          ushort subCount = ReadUInt16BE(br);
          var subOffsets = new ushort[subCount];
          for (int i = 0; i < subCount; i++) subOffsets[i] = ReadUInt16BE(br);

          // Only ligature substitution lookups are read; other lookup types are passed over.
          if (lookupType == 4) {
            for (int s = 0; s < subCount; s++) {
              long subPos = lookupPos + subOffsets[s];
              ParseLigatureSubtable(ms, br, subPos, len, root);
            }
          }
        }

        return root;
      }
      catch {
        return null;
      }
    }

    /// <summary>
    /// Greedy longest match: from each position it follows the trie as far as the glyphs allow and
    /// emits the deepest ligature seen. Example: with ligatures for f f and f f i, the input f f i
    /// becomes one ffi glyph, and f f x becomes ff then x. Glyphs that start no ligature are copied
    /// unchanged.
    /// </summary>
    private static List<int> ApplyLigatures(List<int> glyphs, LigNode root) {
      var res = new List<int>(glyphs.Count);
      int i = 0;
      while (i < glyphs.Count) {
        LigNode node = root;
        int j = i;
        int? lastLigGlyph = null;
        int lastLigEnd = i;

        while (j < glyphs.Count && node.Next.TryGetValue(glyphs[j], out var child)) {
          node = child;
          j++;
          if (node.LigGlyph != null) {
            lastLigGlyph = node.LigGlyph.Value;
            lastLigEnd = j;
          }
        }

        if (lastLigGlyph != null) {
          res.Add(lastLigGlyph.Value);
          i = lastLigEnd;
        } else {
          res.Add(glyphs[i]);
          i++;
        }
      }
      return res;
    }

    /// <summary>
    /// Surrogate pairs are combined into one code point and the low half is skipped;
    /// char.ConvertToUtf32 throws on an unpaired surrogate.
    /// </summary>
    private List<int> MapTextToGlyphs(string text) {
      var output = new List<int>(text.Length);
      for (int i = 0; i < text.Length; i++) {
        int cp = char.ConvertToUtf32(text, i);
        if (cp > 0xFFFF) i++;
        int gi = GetGlyphIndex(cp);
        output.Add(gi);
      }
      return output;
    }

    /// <summary>
    /// Font data is big-endian while BinaryReader reads little-endian, so bytes are combined by
    /// hand; reading past the end throws EndOfStreamException.
    /// </summary>
    private static ushort ReadUInt16BE(BinaryReader br) {
      byte b0 = br.ReadByte();
      byte b1 = br.ReadByte();
      return (ushort)((b0 << 8) | b1);
    }
    private static short ReadInt16BE(BinaryReader br) {
      byte b0 = br.ReadByte();
      byte b1 = br.ReadByte();
      return (short)((b0 << 8) | b1);
    }
    private static uint ReadUInt32BE(BinaryReader br) {
      byte b0 = br.ReadByte();
      byte b1 = br.ReadByte();
      byte b2 = br.ReadByte();
      byte b3 = br.ReadByte();
      return ((uint)b0 << 24) | ((uint)b1 << 16) | ((uint)b2 << 8) | b3;
    }

    /// <summary>
    /// Rejects positions outside the buffer before seeking. A position equal to the length is
    /// accepted, and the read that follows then fails.
    /// </summary>
    private static void SeekSafe(Stream s, long pos, long length) {
      if (pos < 0 || pos > length) throw new ArgumentOutOfRangeException(nameof(pos), "Seek outside buffer.");
      s.Position = pos;
    }

    /// <summary>
    /// Which cmap subtable GetGlyphIndex uses; None means code points act as glyph ids.
    /// </summary>
    private enum CmapKind { None, Format4, Format12 }
  }
}
