/*
 * Converts dynamic markings between strings, the DynamicSymbol enum, engraving glyphs and a
 * playback velocity. Parsing replaces hyphens with underscores and title-cases the text before
 * Enum.TryParse, falling back to None. ToGlyphNames keeps only the letters of the enum name that
 * have a glyph, in order.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Scores.Notations
{
    public static class DynamicSymbols
    {
        public static DynamicSymbol? FromString(string str)
        {
            // Null or whitespace gives null, while non-empty text that doesn't parse gives None,
            // so callers can tell absent from unknown.
            return string.IsNullOrWhiteSpace(str) ? null : ParseString(str);
        }

        public static DynamicSymbol ParseString(string str)
        {
            // Enum.TryParse also accepts numeric text and comma-separated names, so such input
            // maps to that value rather than to None.
            return System.Enum.TryParse(StringUtils.ToTitleCase(str.Replace("-", "_")), out DynamicSymbol symbol)
                ? symbol : DynamicSymbol.None;
        }

        public static string ToText(this DynamicSymbol symbol)
        {
            // None becomes null, so it renders as no text.
            return symbol == DynamicSymbol.None ? null : symbol.ToString();
        }

        public static List<GlyphName> ToGlyphNames(this DynamicSymbol symbol)
        {
            // For example, Sfz gives the s, f and z glyphs in that order. Letters without a glyph
            // are dropped, such as the r of Rf; N gives an empty list.
            return symbol.ToString().ToLowerInvariant().ToCharArray().Where(d => _dictionary.ContainsKey(d)).Select(d => _dictionary[d]).ToList();
        }

        /// <summary>
        /// Velocity per symbol, from 8 for Pppppp up to 124 for Ffffff, with the accented forms
        /// placed between them.
        /// </summary>
        private static readonly Dictionary<DynamicSymbol, byte> _dynamicVelocities = new()
        {
            {DynamicSymbol.None, 64},
            {DynamicSymbol.Pppppp, 8},
            {DynamicSymbol.Ppppp, 12},
            {DynamicSymbol.Pppp, 18},
            {DynamicSymbol.Ppp, 26},
            {DynamicSymbol.Pp, 36},
            {DynamicSymbol.P, 46},
            {DynamicSymbol.Mp, 56},
            {DynamicSymbol.Mf, 64},
            {DynamicSymbol.F, 80},
            {DynamicSymbol.Ff, 92},
            {DynamicSymbol.Fff, 104},
            {DynamicSymbol.Ffff, 112},
            {DynamicSymbol.Fffff, 118},
            {DynamicSymbol.Ffffff, 124},
            {DynamicSymbol.Sf, 100},
            {DynamicSymbol.Sfp, 90},
            {DynamicSymbol.Sfpp, 70},
            {DynamicSymbol.Fp, 88},
            {DynamicSymbol.Rf, 100},
            {DynamicSymbol.Rfz, 104},
            {DynamicSymbol.Sfz, 108},
            {DynamicSymbol.Sffz, 116},
            {DynamicSymbol.Fz, 104},
            {DynamicSymbol.N, 64},
            {DynamicSymbol.Pf, 84},
            {DynamicSymbol.Sfzp, 96},
        };

        /// <summary>
        /// The symbol is treated as flags: every table key whose bits are set contributes, and the
        /// result is their integer mean. None is zero, so HasFlag(None) is always true; it is
        /// skipped so its 64 joins no average.
        /// </summary>
        public static byte ToVelocity(this DynamicSymbol symbol)
        {
            // Integer division truncates: keys worth 80 and 92 average to 86, and keys worth 46
            // and 56 average to 51.
            int tally = 0, count = 0;

            foreach (DynamicSymbol key in _dynamicVelocities.Keys)
            {
                if (key != DynamicSymbol.None && symbol.HasFlag(key))
                {
                    tally += _dynamicVelocities[key];
                    count++;
                }
            }

            // With no matching key the result is 64, the same as None's table value.
            return count == 0 ? (byte) 64 : (byte) (tally / count);
        }

        private static readonly Dictionary<char, GlyphName> _dictionary = new()
        {
            { 'm', GlyphName.DynamicsM },
            { 'f', GlyphName.DynamicsF },
            { 'z', GlyphName.DynamicsZ },
            { 's', GlyphName.DynamicsS },
            { 'p', GlyphName.DynamicsP },
        };
    }
}
