/*
 * Represents a straight line from Position to PositionEnd, with a drawing style and a beat span.
 * Stem builds the vertical stem of a mark: it starts at the outermost non-grace note head, ends at
 * the given yStop, and stores the new line in mark.Stem.
 */
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Shapes
{
    /// <summary>
    /// A straight line between a start and an end point, such as a note stem.
    /// </summary>
    internal class LineEngraving : ShapeEngraving
    {
        public ZPoint PositionEnd { get; set; }
        public override EngravingStyle Style => EngravingStyle;
        public EngravingStyle EngravingStyle { get; set; }

        /// <summary>
        /// Size is the signed difference of end minus start, so it goes negative when the end lies
        /// left of or below the start.
        /// </summary>
        public override ZSize Size => new ZSize(
            PositionEnd.X - Position.X,
            PositionEnd.Y - Position.Y
        );

        public LineEngraving(IZContext context, string id, ZPoint start, ZPoint end, EngravingStyle style, long beat, long dur = 0)
        {
            Context = context;
            ChildId = id;
            Position = start;
            PositionEnd = end;
            EngravingStyle = style;
            BeatNumber = beat;
            BeatDuration = dur;
        }

        internal static void Stem(IZContext context, EngravingOptions options, MarkEngraving mark, float xOffset, bool stemDown, float yStop)
        {
            var notes = mark
                       .Notes
                       .Where(n => !NoteFlags.IsGraceNote(n.Note.Flags))
                       .ToList();
            // A downward stem starts at the largest note Y plus a third of the note glyph height,
            // and an upward one at the smallest Y plus two thirds. With a height of 30 and notes
            // at Y 100 and 120, that gives 130 down and 120 up. At least one non-grace note is
            // needed, since Max and Min throw on an empty list.
            var yStart = stemDown ? notes.Max(n => n.Position.Y) + options.GlyphNoteSize.Height / 3 : notes.Min(n => n.Position.Y) + options.GlyphNoteSize.Height * 2 / 3;
            mark.Stem = new LineEngraving(context, $"stem{mark.Mark.GetChildId()}", new ZPoint(xOffset, yStart),
                                          new ZPoint(xOffset, yStop), EngravingStyle.Stem, mark.BeatNumber, mark.BeatDuration);
        }
    }
}
