/*
 * Converts between accidental symbols, their semitone offsets, parsed text and display strings. A
 * single table maps every accidental to its offset; ToSemitones reads it forward and FromSemitones
 * reads it in reverse through a lazily filled cache. Parsing goes from text to an enum member by
 * name. The display helpers give short text for a few common accidentals and fall back to the enum
 * member name for all others.
 */
namespace Veldetro.Core.Songs.Scores.Notations;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using Signatures;

public static class AccidentalSymbols
{
    /// <summary>
    /// Semitone offset per symbol, with quarter-tone and arrow variants as fractions. Several
    /// symbols share a value: Sharp, Sharp1, SlashSharp and NaturalSharp are all 1, and None,
    /// Natural and Other are all 0. A reverse lookup by value therefore has to settle on one
    /// symbol.
    /// </summary>
    private static Dictionary<AccidentalSymbol, double> _accidentalSemitones =
        new()
        {
            {AccidentalSymbol.None, 0},
            {AccidentalSymbol.Natural, 0},
            {AccidentalSymbol.Sharp, 1},
            {AccidentalSymbol.Flat, -1},
            {AccidentalSymbol.DoubleSharp, 2},
            {AccidentalSymbol.FlatFlat, -2},
            {AccidentalSymbol.TripleSharp, 3},
            {AccidentalSymbol.TripleFlat, -3},
            {AccidentalSymbol.DoubleFlat, -2},
            {AccidentalSymbol.SharpSharp, 2},
            {AccidentalSymbol.Sharp1, 1},
            {AccidentalSymbol.Sharp2, 2},
            {AccidentalSymbol.Sharp3, 3},
            {AccidentalSymbol.Sharp5, 5},
            {AccidentalSymbol.Flat1, -1},
            {AccidentalSymbol.Flat2, -2},
            {AccidentalSymbol.Flat3, -3},
            {AccidentalSymbol.Flat4, -4},
            {AccidentalSymbol.NaturalSharp, 1},
            {AccidentalSymbol.NaturalFlat, -1},
            {AccidentalSymbol.QuarterSharp, 0.5},
            {AccidentalSymbol.QuarterFlat, -0.5},
            {AccidentalSymbol.ThreeQuartersSharp, 1.5},
            {AccidentalSymbol.ThreeQuartersFlat, -1.5},
            {AccidentalSymbol.SlashQuarterSharp, 0.5},
            {AccidentalSymbol.SlashSharp, 1},
            {AccidentalSymbol.SlashFlat, -1},
            {AccidentalSymbol.DoubleSlashFlat, -2},
            {AccidentalSymbol.Sori, 0.5},
            {AccidentalSymbol.Koron, -0.5},
            {AccidentalSymbol.SharpUp, 1.25},
            {AccidentalSymbol.SharpDown, 0.75},
            {AccidentalSymbol.FlatUp, -0.75},
            {AccidentalSymbol.FlatDown, -1.25},
            {AccidentalSymbol.DoubleSharpUp, 2.25},
            {AccidentalSymbol.DoubleSharpDown, 1.75},
            {AccidentalSymbol.FlatFlatUp, -1.75},
            {AccidentalSymbol.FlatFlatDown, -2.25},
            {AccidentalSymbol.NaturalUp, 0.25},
            {AccidentalSymbol.NaturalDown, -0.25},
            {AccidentalSymbol.ArrowUp, 0.25},
            {AccidentalSymbol.ArrowDown, -0.25},
            {AccidentalSymbol.Other, 0}
        };

    /// <summary>
    /// Reverse-lookup cache keyed by semitone value and filled by FromSemitones. A null entry
    /// records that no symbol has that offset, so misses are cached as well as hits.
    /// </summary>
    static ConcurrentDictionary<double, AccidentalSymbol?> _accidentalMap =
        new ConcurrentDictionary<double, AccidentalSymbol?>();

    /// <summary>
    /// Blank or whitespace input gives null instead of Other, so callers can tell "no accidental
    /// given" apart from "unrecognised accidental".
    /// </summary>
    public static AccidentalSymbol? FromString(string str)
    {
        if (string.IsNullOrWhiteSpace(str))
        {
            return null;
        }

        return ParseString(str);
    }

    /// <summary>
    /// Takes the first table entry the dictionary enumerates whose value equals the input;
    /// comparing against double.Epsilon amounts to exact equality. For 1.0 the candidates are
    /// Sharp, Sharp1, SlashSharp and NaturalSharp. An offset with no match, such as 0.1, caches
    /// null and returns def. The cache never stores def, so each call can pass its own fallback.
    /// </summary>
    public static AccidentalSymbol FromSemitones(double semitones, AccidentalSymbol def = AccidentalSymbol.None) =>
        _accidentalMap.GetOrAdd(semitones, st =>
        {
            var all = _accidentalSemitones.Where(kv => Math.Abs(semitones - kv.Value) < double.Epsilon)
                                          .Select(kv => kv.Key).ToList();

            return !all.Any() ? null : all.First();
        }) ?? def;

    public static AccidentalSymbol ParseString(string str)
    {
        // Hyphens become underscores and the text is title-cased before the enum lookup. Any text
        // that does not resolve to a member returns Other instead of throwing.
        if (!Enum.TryParse(StringUtils.ToTitleCase(str.Replace("-", "_")), out AccidentalSymbol result))
        {
            return AccidentalSymbol.Other;
        }

        return result;
    }

    /// <summary>
    /// A symbol missing from the table reads as 0 semitones.
    /// </summary>
    public static double ToSemitones(this AccidentalSymbol accidentalSymbol) =>
        _accidentalSemitones.GetValueOrDefault(accidentalSymbol);

    /// <summary>
    /// None and Natural both count as Major. Any other symbol converts only when SongKeyMode has a
    /// member with exactly the same name; otherwise an ArgumentException is thrown.
    /// </summary>
    public static SongKeyMode ToSongKeyMode(this AccidentalSymbol accidentalSymbol)
    {
        if (accidentalSymbol is AccidentalSymbol.None or AccidentalSymbol.Natural)
        {
            return SongKeyMode.Major;
        }

        if (Enum.TryParse(accidentalSymbol.ToString(), out SongKeyMode keyMode))
        {
            return keyMode;
        }

        throw new ArgumentException($"Accidental {accidentalSymbol} cannot be converted to a key");
    }

    /// <summary>
    /// Only None, Flat, DoubleFlat, Sharp and DoubleSharp get ASCII shorthand. FlatFlat and
    /// SharpSharp fall through to their enum names even though they carry the same offsets as
    /// DoubleFlat and DoubleSharp.
    /// </summary>
    public static string ToUtf8(this AccidentalSymbol accidentalSymbol)
    {
        if (accidentalSymbol == AccidentalSymbol.None)
        {
            return "";
        }

        if (accidentalSymbol == AccidentalSymbol.Flat)
        {
            return "b";
        }

        if (accidentalSymbol == AccidentalSymbol.DoubleFlat)
        {
            return "bb";
        }

        if (accidentalSymbol == AccidentalSymbol.Sharp)
        {
            return "#";
        }

        return accidentalSymbol == AccidentalSymbol.DoubleSharp ? "##" : accidentalSymbol.ToString();
    }

    /// <summary>
    /// Glyphs come from the Unicode constants for five symbols only. None gives an empty string,
    /// and every other symbol, including the quarter tones, falls back to its enum name.
    /// </summary>
    public static string ToUnicode(this AccidentalSymbol accidentalSymbol)
    {
        if (accidentalSymbol == AccidentalSymbol.Flat)
        {
            return Unicode.AccidentalFlat;
        }

        if (accidentalSymbol == AccidentalSymbol.Natural)
        {
            return Unicode.AccidentalNatural;
        }

        if (accidentalSymbol == AccidentalSymbol.Sharp)
        {
            return Unicode.AccidentalSharp;
        }

        if (accidentalSymbol == AccidentalSymbol.DoubleSlashFlat)
        {
            return Unicode.AccidentalDoubleSlashFlat;
        }

        if (accidentalSymbol == AccidentalSymbol.DoubleSharp)
        {
            return Unicode.AccidentalDoubleSharp;
        }

        return accidentalSymbol == AccidentalSymbol.None ? "" : accidentalSymbol.ToString();
    }
}
