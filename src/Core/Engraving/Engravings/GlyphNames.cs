/*
 * Gives the drawing size of engraving-font glyphs and spells pitch alterations as accidental
 * glyphs. Boxes are kept in staff spaces, and GetZSize turns them into drawing units through Space
 * and the requested scale. Glyphs missing from the table, other than the time-signature digits,
 * measure zero. GetInkInsets reports the blank margins inside a few boxes. GetAccidentalGlyphNames
 * greedily takes sharps for upward alterations and flats for downward ones.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// Glyph boxes of the engraving font at scale 1. One staff space is 75 units, the height of a
    /// note head (see EngravingOptions.GlyphNoteSize, 100 by 75).
    /// </summary>
    public static class GlyphNames
    {
        /// <summary>
        /// Every width and height in Boxes is multiplied by this before the scale is applied.
        /// </summary>
        private const float Space = 75f;

        // Width and height in staff spaces.
        private static readonly Dictionary<GlyphName, (float w, float h)> Boxes = new()
        {
            { GlyphName.NoteMaxima, (2.6f, 1f) },
            { GlyphName.NoteLong, (2f, 1f) },
            { GlyphName.NoteBreve, (2f, 1f) },
            { GlyphName.NoteWhole, (1.68f, 1f) },
            { GlyphName.NoteHalf, (4f / 3f, 1f) },
            { GlyphName.NoteQuarter, (4f / 3f, 1f) },
            { GlyphName.RestMaxima, (1.5f, 2f) },
            { GlyphName.RestLong, (0.5f, 2f) },
            { GlyphName.RestBreve, (0.5f, 1f) },
            { GlyphName.RestWhole, (1.13f, 1f) },
            { GlyphName.RestHalf, (1.13f, 1f) },
            { GlyphName.RestQuarter, (1.08f, 2.8f) },
            { GlyphName.Rest8, (1f, 1.7f) },
            { GlyphName.Rest16, (1.28f, 2.7f) },
            { GlyphName.Rest32, (1.5f, 3.7f) },
            { GlyphName.Rest64, (1.7f, 4.7f) },
            { GlyphName.Rest128, (1.9f, 5.7f) },
            { GlyphName.Rest256, (2.1f, 6.7f) },
            { GlyphName.AccidentalNatural, (0.67f, 2.7f) },
            { GlyphName.AccidentalFlat, (0.9f, 2.4f) },
            { GlyphName.AccidentalSharp, (1f, 2.8f) },
            { GlyphName.AccidentalDemiFlat, (0.9f, 2.4f) },
            { GlyphName.AccidentalDemiSharp, (0.7f, 2.8f) },
            { GlyphName.AccidentalDoubleSharp, (1f, 1f) },
            { GlyphName.NoteDot, (0.4f, 0.4f) },
            { GlyphName.FlagDown, (1.05f, 3.25f) },
            { GlyphName.FlagUp, (1.05f, 3.25f) },
            { GlyphName.Acciacatura, (0.8f, 2.5f) },
            { GlyphName.Appoggiatura, (0.8f, 2.5f) },
            { GlyphName.Fermata, (2.4f, 1.3f) },
            { GlyphName.Accent, (1.36f, 1f) },
            { GlyphName.Grupetto, (1.6f, 0.8f) },
            { GlyphName.Staccatissimo, (0.4f, 0.9f) },
            { GlyphName.Tenuto, (1.35f, 0.2f) },
            { GlyphName.Breath, (0.6f, 0.9f) },
            { GlyphName.Caesura, (1.5f, 2f) },
            { GlyphName.Arpeggio, (0.7f, 1f) },
            { GlyphName.StrongAccentUp, (1f, 1.2f) },
            { GlyphName.Trill, (0.6f, 0.7f) },
            { GlyphName.Tr, (1.6f, 1.4f) },
            { GlyphName.MordentUpper, (1.9f, 0.9f) },
            { GlyphName.MordentLower, (1.9f, 1.1f) },
            { GlyphName.Tremolo, (1.3f, 0.8f) },
            { GlyphName.Coda, (2.7f, 3.2f) },
            { GlyphName.Segno, (1.7f, 2.6f) },
            { GlyphName.DynamicsS, (0.9f, 1.4f) },
            { GlyphName.DynamicsF, (1.5f, 2f) },
            { GlyphName.DynamicsP, (1.4f, 1.5f) },
            { GlyphName.DynamicsZ, (1.1f, 1.1f) },
            { GlyphName.DynamicsM, (1.9f, 1f) },
            { GlyphName.Marcato, (1f, 1.2f) },
            { GlyphName.ClefAlto, (2.6f, 4f) },
            { GlyphName.ClefBass, (2.7f, 3f) },
            { GlyphName.ClefNatural, (1f, 2f) },
            { GlyphName.ClefTab, (1.3f, 4.4f) },
            { GlyphName.ClefTenor, (2.6f, 4f) },
            { GlyphName.ClefTreble, (2.7f, 6.9f) },
            { GlyphName.Number1, (0.9f, 2f) },
            { GlyphName.Pedal, (3.8f, 2.2f) },
            { GlyphName.PedalUp, (1.6f, 1.6f) },
        };

        // Empty margins of a box as fractions of its size: left, top, right, bottom. A whole rest
        // hangs from its line and a half rest sits on it, each filling half of its space.
        private static readonly Dictionary<GlyphName, Tuple<float, float, float, float>> Insets = new()
        {
            { GlyphName.RestWhole, Tuple.Create(0f, 0f, 0f, 0.5f) },
            { GlyphName.RestHalf, Tuple.Create(0f, 0.5f, 0f, 0f) },
            { GlyphName.NoteDot, Tuple.Create(0.1f, 0.1f, 0.1f, 0.1f) },
        };

        private static (float w, float h) Box(GlyphName name)
        {
            // A listed entry is checked first, so Number1 keeps its own 0.9 by 2 box.
            if (Boxes.TryGetValue(name, out var box)) return box;
            // Time-signature digits other than 1 share one box.
            if (name >= GlyphName.Number0 && name <= GlyphName.Number9) return (1.3f, 2f);
            // Any other glyph gets a zero box instead of an error.
            return (0f, 0f);
        }

        public static ZSize GetZSize(this GlyphName name, float scale)
        {
            var (w, h) = Box(name);
            // For example, a quarter note head at scale 0.5 is 4/3 × 75 × 0.5 = 50 wide and 1 × 75
            // × 0.5 = 37.5 high.
            return new ZSize(w * Space * scale, h * Space * scale);
        }

        /// <summary>
        /// Glyphs without an entry report four zero margins, so the result is never null.
        /// </summary>
        public static Tuple<float, float, float, float> GetInkInsets(GlyphName name) =>
            Insets.TryGetValue(name, out var insets) ? insets : Tuple.Create(0f, 0f, 0f, 0f);

        /// <summary>
        /// The glyphs that spell an alteration of some semitones, largest first: double sharps,
        /// sharps and a demi-sharp upwards, flats and a demi-flat downwards; the part no glyph
        /// spells is returned as the remainder.
        /// </summary>
        public static (List<GlyphName>, double) GetAccidentalGlyphNames(double semitones)
        {
            var names = new List<GlyphName>();
            // Holds the part of the alteration that is not yet spelled.
            var left = semitones;
            // The 1e-6 tolerance lets values such as 1.9999999 from floating-point arithmetic
            // count as a full step. For example, 2.5 gives one double sharp and leaves 0.5, skips
            // the sharp, then adds a demi-sharp and leaves 0.
            while (left >= 2 - 1e-6)
            {
                names.Add(GlyphName.AccidentalDoubleSharp);
                left -= 2;
            }
            // After the loop, left is below 2, so at most one sharp fits here.
            if (left >= 1 - 1e-6)
            {
                names.Add(GlyphName.AccidentalSharp);
                left -= 1;
            }
            // Only a remaining half step earns a demi-sharp; 0.3 skips it and comes back as the
            // remainder.
            if (left >= 0.5 - 1e-6)
            {
                names.Add(GlyphName.AccidentalDemiSharp);
                left -= 0.5;
            }
            // Positive input leaves left no lower than a few millionths below zero, so these
            // branches fire only for downward alterations. No double flat is used: -2 gives two
            // flats.
            while (left <= -1 + 1e-6)
            {
                names.Add(GlyphName.AccidentalFlat);
                left += 1;
            }
            // For example, -1.5 gets one flat, leaving -0.5, and then a demi-flat, leaving 0.
            if (left <= -0.5 + 1e-6)
            {
                names.Add(GlyphName.AccidentalDemiFlat);
                left += 0.5;
            }
            // The remainder lies within half a semitone of zero, up to the tolerance; a nonzero
            // value means the glyphs spell the alteration only approximately.
            return (names, left);
        }
    }
}
