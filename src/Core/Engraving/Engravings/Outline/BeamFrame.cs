using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Engraving.Engravings.Outline
{
    /// <summary>
    /// The layout of one beamed chain: the stem direction its marks share, the straight beam line
    /// their stems end on, and the beam spans and hooks at each level. A chain of one mark is solo
    /// and gets flags instead.
    /// </summary>
    internal class BeamFrame
    {
        // The steepest beam, in y per x.
        private const float MaxSlope = 0.25f;

        private readonly ScoreOutline _outline;

        public List<MarkFrame> MarkFrames { get; }
        public bool IsStemDown { get; }
        public bool IsCrossStaff { get; }
        public bool IsSolo => MarkFrames.Count < 2;
        public float Slope { get; private set; }

        /// <summary>
        /// The beam line's y for a cross-staff beam, in the first mark's staff.
        /// </summary>
        public float CrossBeamY { get; private set; }

        public List<BeamSpanFrame> SpanFrames { get; } = new List<BeamSpanFrame>();
        public List<BeamHookFrame> HookFrames { get; } = new List<BeamHookFrame>();

        private EngravingOptions Options => _outline.Options;

        /// <summary>
        /// Beam levels sit three quarters of a staff space apart.
        /// </summary>
        public float LevelGap => Options.GlyphNoteSize.Height * 0.75f;

        /// <summary>
        /// Where the first mark's stem stands, where a solo mark's flags hang.
        /// </summary>
        public float XOffset => StemXOffset(MarkFrames[0]);

        public BeamFrame(ScoreOutline outline, List<MarkFrame> marks) : this(outline, marks, false)
        {
            // Most stems of the chain decide; a tie goes to the first mark's direction.
            var down = MarkFrames.Count(m => m.IsStemDown);
            var up = MarkFrames.Count - down;
            IsStemDown = down == up ? MarkFrames[0].IsStemDown : down > up;
            foreach (var mark in MarkFrames) mark.IsStemDown = IsStemDown;
            if (IsSolo) return;

            var x = MarkFrames.Select(m => m.XPosition + StemXOffset(m)).ToArray();
            var y = MarkFrames.Select(m => _outline.GetStemEndY(m.Mark, IsStemDown, m.Clef)).ToArray();
            var (_, slope) = BeamPlan.FitSlope(x, y);
            Slope = Math.Clamp(slope, -MaxSlope, MaxSlope);

            // The line is moved until no stem is shorter than its own minimum: below every stem
            // end for down stems, above every one for up stems.
            var offsets = x.Select((xi, i) => y[i] - Slope * xi).ToList();
            var baseY = IsStemDown ? offsets.Min() : offsets.Max();
            for (var i = 0; i < MarkFrames.Count; i++)
                MarkFrames[i].StemActualY = baseY + Slope * x[i];
            AddBeams();
        }

        private BeamFrame(ScoreOutline outline, List<MarkFrame> marks, bool crossStaff)
        {
            _outline = outline;
            IsCrossStaff = crossStaff;
            MarkFrames = marks.OrderBy(m => m.Mark.BeatNumber).ToList();
            IsStemDown = MarkFrames[0].IsStemDown;
            for (var i = 0; i < MarkFrames.Count; i++)
            {
                MarkFrames[i].Beams = this;
                MarkFrames[i].LastBeamMark = i > 0 ? MarkFrames[i - 1] : null;
                MarkFrames[i].NextBeamMark = i + 1 < MarkFrames.Count ? MarkFrames[i + 1] : null;
            }
        }

        /// <summary>
        /// A chain across staves: each mark keeps its own stem direction and the beam lies flat
        /// midway between the stems' ends. <paramref name="staffY" /> gives each mark's staff position.
        /// </summary>
        public static BeamFrame CrossStaff(ScoreOutline outline, List<MarkFrame> marks, Func<MarkFrame, float> staffY)
        {
            var frame = new BeamFrame(outline, marks, true);
            var firstY = staffY(frame.MarkFrames[0]);
            var beamY = frame.MarkFrames.Average(m => staffY(m) + m.StemTargetY);
            frame.CrossBeamY = beamY - firstY;
            foreach (var mark in frame.MarkFrames)
                mark.StemActualY = beamY - staffY(mark);
            frame.AddBeams();
            return frame;
        }

        /// <summary>
        /// A stem stands on the right of an up-stem note head and on the left of a down-stem one.
        /// </summary>
        public float StemXOffset(MarkFrame mark) => mark.IsStemDown ? 0f : mark.Width;

        private void AddBeams()
        {
            var plan = new BeamPlan(MarkFrames.Select(m => m.Mark).ToList());
            SpanFrames.AddRange(plan.Spans.Select(s => new BeamSpanFrame(s)));
            HookFrames.AddRange(plan.Hooks.Select(h => new BeamHookFrame(h, IsCrossStaff ? 0f : Slope)));
        }
    }
}
