using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

#pragma warning disable CS0618
namespace Veldetro.Core.Engraving.Engravings.Shapes
{
    /// <summary>
    /// A single music notation glyph placed at a position, sized from the engraver's scale.
    /// Also provides factory helpers for dots, time signature digits and clefs.
    /// </summary>
    internal class GlyphEngraving : ShapeEngraving
    {
        public GlyphName Glyph { get; set; }

        public ZSize Fit { get; set; }

        public override EngravingStyle Style => EngravingStyle;
        public EngravingStyle EngravingStyle { get; set; }

        public override ZSize Size => Fit;
        private ScoreEngraver Engraver { get; }

        private EngravingOptions Options => Engraver.Options;

        /// <summary>
        /// Creates a glyph whose size is taken from the glyph metrics at the engraver's scale.
        /// </summary>
        public GlyphEngraving(ScoreEngraver engraver, GlyphName glyph, ZPoint pos, EngravingStyle style, long beat, long dur = 0)
        {
            Engraver = engraver;
            Context = engraver.Context;
            Glyph = glyph;
            Position = pos;
            Fit = GlyphNames.GetZSize(glyph, Options.Scale);
            EngravingStyle = style;
            BeatNumber = beat;
            BeatDuration = dur;
        }

        internal static List<GlyphEngraving> Dots(ScoreEngraver engraver, int count, ZPoint p, long beat, long dur)
        {
            var dfg = new List<GlyphEngraving>();
            // The first dot sits one notehead width plus a gap of 10 × scale to the right of p.
            // Example: width 30, scale 2 puts it at p.X + 50.
            var pos = new ZPoint(engraver.Options.GlyphNoteSize.Width + 10 * engraver.Options.Scale + p.X, p.Y);
            for (var i = 0; i < count; i++)
            {
                dfg.Add(new GlyphEngraving(engraver, GlyphName.NoteDot, new ZPoint(pos.X, pos.Y), EngravingStyle.NoteDot,
                                           beat, dur));
                // Each next dot moves by one dot width plus the same 10 × scale gap. A count of
                // zero or less gives an empty list.
                pos.X += GlyphNames.GetZSize(GlyphName.NoteDot, engraver.Options.Scale).Width + 10 * engraver.Options.Scale;
            }
            return dfg;
        }

        internal static void TimeSignature(ScoreEngraver engraver, MeasureEngraving measureEngraving, int num,
                                           float xPos, float yPos)
        {
            // Numbers of two or more digits are split recursively: tens go half a digit width left
            // and units half a digit width right. For 12, "1" goes at x − w/2 and "2" at x + w/2.
            // Three-digit numbers recurse again on the tens part.
            if (num >= 10)
            {
                TimeSignature(engraver, measureEngraving, (int)Math.Floor((double)num / 10.0), xPos - engraver.Options.GlyphNumberSize.Width / 2,
                              yPos);
                TimeSignature(engraver, measureEngraving, (int)Math.Floor((double)num % 10.0), xPos + engraver.Options.GlyphNumberSize.Width / 2,
                              yPos);
            }
            else
            {
                // A single digit maps onto the glyph enum value 512 + num. This relies on the
                // digit glyphs having consecutive values from there.
                var d = 512 + num;
                measureEngraving.Glyphs.Add(new GlyphEngraving(engraver, (GlyphName)d, new ZPoint(xPos, yPos),
                                                               EngravingStyle.Time, measureEngraving.Measure.BeatNumber, 0));
            }
        }

        /// <summary>
        /// Draws the clef symbol plus the octave shift digits, if any.
        /// </summary>
        internal static List<GlyphEngraving> Clef(ScoreEngraver engraver, MusicClef clef, float x, long beat)
        {
            // The base Y centres the clef vertically between the staves inside the measure height.
            var p = new ZPoint(x, (engraver.Options.MeasureHeight - (engraver.Options.StavesHeight * 2)) / 2);
            // The clef moves one staff line height for each line its line differs from the sign's
            // default line. A clef on its default line is not moved.
            p.Y += (clef.Line - ClefSigns.GetClefLine(clef.Sign)) * engraver.Options.StaffLineHeight;
            var gg = new GlyphEngraving(engraver, ClefSigns.ToGlyphName(clef.Sign), new ZPoint(p.X, p.Y),
                                        EngravingStyle.Clef, beat, 0);
            var output = new List<GlyphEngraving> { gg };
            if (clef.OctaveShift != 0)
            {
                var down = clef.OctaveShift < 0;
                if (!down)
                {
                    // For a positive shift, the octave digits start one clef height higher, at the
                    // clef's top edge in this Y-up layout.
                    p.Y += gg.Size.Height;
                }

                var shift = Math.Abs(clef.OctaveShift);
                if (shift == 1)
                {
                    var g = new GlyphEngraving(engraver, GlyphName.Number8, p, EngravingStyle.Clef, beat, 0);
                    if (down)
                    {
                        // For a negative shift, the digit is lowered by its own height so it sits
                        // below the clef's bottom.
                        g.Position.Y -= g.Size.Height;
                    }

                    output.Add(g);
                }
                else if (shift == 2)
                {
                    // A shift of 2 is written as the two digits 1 and 5, side by side.
                    var g = new GlyphEngraving(engraver, GlyphName.Number1, new ZPoint(p.X, p.Y), EngravingStyle.Clef, beat, 0);
                    if (down)
                    {
                        g.Position.Y -= g.Size.Height;
                    }

                    // The "1" is moved left by its own width, so the "5" that starts from the
                    // original position lines up next to it.
                    g.Position.X -= g.Size.Width;
                    var g2 = new GlyphEngraving(engraver, GlyphName.Number5, new ZPoint(p.X, p.Y), EngravingStyle.Clef, beat, 0);
                    if (down)
                    {
                        g2.Position.Y -= g2.Size.Height;
                    }

                    output.Add(g);
                    output.Add(g2);
                }
                else
                {
                    // Shifts beyond ±2 only log a warning, and the clef is returned without
                    // digits.
                    ZContexts.Warning(engraver.Log, "[OCTAVE] shift? {shift}", shift);
                }
            }

            return output;
        }
    }
}
