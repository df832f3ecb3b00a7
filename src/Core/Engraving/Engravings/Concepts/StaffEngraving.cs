/*
 * Represents one staff of a score part as an engraving concept, built from a StaffFrame. The
 * constructor copies the frame's staff, height, vertical position and beat range, records the
 * frame's measure ids and builds one SpanEngraving per span frame. With the Debug option it also
 * adds two guide lines. The constructor leaves MeasureEngravings empty, so Width and Size stay
 * zero wide until entries are added. ToShapeGroup nests spans first, then debug lines, then
 * measures.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Engraving.Engravings.Shapes;

namespace Veldetro.Core.Engraving.Engravings.Concepts
{
    internal class StaffEngraving : ConceptEngraving
    {
        private readonly ScoreEngraver _engraver;

        public uint Index { get; set; }

        /// <summary>
        /// The staff index doubles as the index reported to the base concept.
        /// </summary>
        public override uint? StaffIdx => Index;

        public int StaffCount { get; set; }

        public Songs.Scores.Staff Staff { get; set; }

        public Songs.Scores.ScorePart ScorePart { get; set; }
        /// <summary>
        /// Indices count from zero, so with two staves index 1 is the bottom one.
        /// </summary>
        public bool IsBottom => Index == StaffCount - 1;
        public bool IsTop => Index == 0;
        public bool IsLower => !IsTop && IsBottom;
        /// <summary>
        /// The child id is the index text, for example "1".
        /// </summary>
        protected override string ChildId => Index.ToString();

        public Dictionary<long, MeasureEngraving> MeasureEngravings { get; } = new();

        public List<SpanEngraving> Spans { get; } = new();

        /// <summary>
        /// These are the ids of the measures in the frame, filled in the constructor from the
        /// measure frames.
        /// </summary>
        public HashSet<long> MeasureIndices { get; } = new();

        public float Height { get; set; }
        /// <summary>
        /// This is the sum of the measure widths, or zero when there are no measure engravings.
        /// </summary>
        public float Width => MeasureEngravings.Any() ? MeasureEngravings.Values.Sum(m => m.MeasureSize.Width) : 0;

        /// <inheritdoc />
        public override EngravingStyle Style => EngravingStyle.Staff;

        /// <inheritdoc />
        public override ZSize Size => new(Width, Height);

        public StaffFrame StaffFrame { get; }

        public List<LineEngraving> DebugLines { get; } = new();

        /// <summary>
        /// Index comes from the staff's id, and the position places the staff at the frame's Y with
        /// an X of zero.
        /// </summary>
        public StaffEngraving(ScoreEngraver engraver, ScorePartEngraving part, int staffCount, StaffFrame staffFrame)
        {
            _engraver = engraver;
            Context = part.Context;
            Index = (uint)staffFrame.Staff.Id;
            Staff = staffFrame.Staff;
            ScorePart = part.ScorePart;
            StaffCount = staffCount;
            Height = staffFrame.Height;
            Position = new ZPoint(0, staffFrame.YPosition);
            StaffFrame = staffFrame;
            BeatNumber = staffFrame.BeatNumber;
            BeatDuration = staffFrame.BeatDuration;
            ConstrainOnset = false;
            foreach (var mf in staffFrame.MeasureFrames)
            {
                MeasureIndices.Add(mf.Measure.Id);
            }

            // Spans are built after the staff's fields are set, since each span receives this
            // staff.
            foreach (var sf in StaffFrame.SpanFrames)
            {
                Spans.Add(new SpanEngraving(_engraver, this, sf));
            }

            // Both lines run from zero to the right edge of the farthest measure slice. One sits
            // at the measure height plus the overflow, and the other at the underflow. Max needs
            // at least one measure frame here.
            if (engraver.Options.Debug)
            {
                var staffFrameWidth = staffFrame.MeasureFrames.Max(mf => mf.MeasureSlice.Position.X + mf.MeasureSlice.Size.Width);
                DebugLines.Add(new LineEngraving(
                    Context,
                    "d1",
                    new ZPoint(0, engraver.Options.MeasureHeight + staffFrame.OverflowY),
                    new ZPoint(staffFrameWidth, engraver.Options.MeasureHeight + staffFrame.OverflowY),
                    EngravingStyle.Debug4,
                    BeatNumber
                ));
                DebugLines.Add(new LineEngraving(
                    Context,
                    "d2",
                    new ZPoint(0, staffFrame.UnderflowY),
                    new ZPoint(staffFrameWidth, staffFrame.UnderflowY),
                    EngravingStyle.Debug4,
                    BeatNumber
                ));
            }
        }

        internal override ShapeGroup ToShapeGroup(ShapeGroup parent)
        {
            // The order of these calls sets the nesting order: spans, then debug lines, then
            // measures.
            return base.ToShapeGroup(parent)
                .WithConcepts(Spans)
                .WithShapes(DebugLines)
                .WithConcepts(MeasureEngravings.Values);
        }
    }
}
