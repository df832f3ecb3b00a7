/*
 * Draws a tuplet mark over a run of notes: the note count as bold italic text, centered between
 * two bracket halves. The horizontal span runs from the first note's outline position to the last
 * note's position plus one notehead width. The beat range runs from the first note's start to the
 * last note's end. Each bracket half is a closed path: a short vertical hook at the outer edge
 * plus a horizontal bar, which stops a fixed gap short of the number. Size is fixed in the
 * constructor as the span width by the text height, and ToShapeGroup adds the paths, then the
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Concepts
{
    internal class TupletEngraving : ConceptEngraving
    {
        public override ZSize Size { get; }

        /// <inheritdoc />
        public override EngravingStyle Style => EngravingStyle.Tuplet;

        public override uint? StaffIdx { get; }

        protected override string ChildId => "tuplet";

        /// <summary>
        /// Hides the base Opts with the engraver's options.
        /// </summary>
        public new EngravingOptions Opts { get; }

        /// <summary>
        /// Whether the tuplet will appear above its notes.
        /// </summary>
        public bool IsAbove { get; }

        public List<TextEngraving> TextEngravings { get; } = new();

        /// <summary>
        /// The paths for the tuplet span line.
        /// </summary>
        public List<PathEngraving> PathEngravings { get; } = new();


        /// <summary>
        /// The notes must not be empty, because First and Last throw on an empty array. IsAbove
        /// follows the staff, while below alone decides which way the hooks point.
        /// </summary>
        public TupletEngraving(ScoreEngraver engraver, StaffEngraving staff, bool below, params NoteEngraving[] notes)
        {
            Context = engraver.Context;
            Opts = engraver.Options;
            IsAbove = !staff.IsBottom;
            StaffIdx = staff.Index;
            var firstNote = notes.First();
            var lastNote = notes.Last();
            BeatNumber = firstNote.BeatNumber;
            BeatDuration = lastNote.GetBeatEndNumber() - firstNote.BeatNumber;
            var firstX = engraver.Outline.GetPositionOfMark(firstNote.MarkEngraving.Mark);
            // The notehead width is added so the bracket covers the last note's head as well as
            // its start.
            var lastX = engraver.Outline.GetPositionOfMark(lastNote.MarkEngraving.Mark) + Opts.GlyphNoteSize.Width;
            var width = lastX - firstX;

            // The label is the count of notes, for example "3" for three notes. It is anchored by
            // its bottom at half the width.
            var textEngraving = new TextEngraving(
                engraver,
                notes.Length.ToString(),
                new ZPoint(width / 2, 0),
                Style,
                EngravingFontFace.Bold | EngravingFontFace.Italic,
                100 * Opts.Scale,
                Anchor.Bottom,
                firstNote.BeatNumber);
            TextEngravings.Add(textEngraving);

            // tupletBreadth is the gap between the number and each bar. tupletWidth is used both
            // as the hook width and as the bar thickness.
            var tupletBreadth = 10 * Opts.Scale; // ish
            var tupletWidth = 4 * Opts.Scale;
            // The height is the text height, so the bars share the text's vertical band.
            var tupletSize = Size = new ZSize(width, textEngraving.Size.Height);

            var yCenter = tupletSize.Height / 2;
            var tupletOffset = tupletWidth / 2;
            // y1 is the hook's free end: the bottom when below, else the top. y2 and y3 bound a
            // band tupletWidth thick around the center; with height 20 and scale 1 and not below,
            // y1 is 0, y2 is 8 and y3 is 12.
            var y1 = below ? tupletSize.Height : 0;
            var y2 = below ? yCenter + tupletOffset : yCenter - tupletOffset;
            var y3 = below ? yCenter - tupletOffset : yCenter + tupletOffset;

            // This traces the left half: from the edge along the hook, then along the bar to the
            // gap. With width 100, text width 10 and scale 1, the bar ends at 45 − 10 = 35.
            var tupletHead = new PathEngraving(Context, new ZPoint(), Style, BeatNumber, BeatDuration);
            tupletHead.Path.MoveTo(0, y1);
            tupletHead.Path.LineTo(tupletWidth, y1);
            tupletHead.Path.LineTo(tupletWidth, y2);
            tupletHead.Path.LineTo((width - textEngraving.Size.Width) / 2 - tupletBreadth, y2);
            tupletHead.Path.LineTo((width - textEngraving.Size.Width) / 2 - tupletBreadth, y3);
            tupletHead.Path.LineTo(0, y3);
            tupletHead.Path.LineTo(0, y1);
            tupletHead.Path.Close();

            PathEngravings.Add(tupletHead);

            // The right half mirrors the left from the right edge, so with the same numbers its
            // bar starts at 55 + 10 = 65.
            var tupletTail = new PathEngraving(Context, new ZPoint(), Style, BeatNumber, BeatDuration);
            tupletTail.Path.MoveTo(width, y1);
            tupletTail.Path.LineTo(width - tupletWidth, y1);
            tupletTail.Path.LineTo(width - tupletWidth, y2);
            tupletTail.Path.LineTo((width + textEngraving.Size.Width) / 2 + tupletBreadth, y2);
            tupletTail.Path.LineTo((width + textEngraving.Size.Width) / 2 + tupletBreadth, y3);
            tupletTail.Path.LineTo(width, y3);
            tupletTail.Path.LineTo(width, y1);
            tupletTail.Path.Close();

            PathEngravings.Add(tupletTail);
        }

        internal override ShapeGroup ToShapeGroup(ShapeGroup parent)
        {
            return base.ToShapeGroup(parent)
                .WithShapes(PathEngravings)
                .WithShapes(TextEngravings);
        }
    }
}
