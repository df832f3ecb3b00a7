/*
 * Builds a transient grading view over a set of graded marks that may span several measures. The
 * beat span comes from the marks and the measure span from the first and last measure given. The
 * constructor flattens the marks' notes and extra notes and sets NextMeasureIndex. It then rolls
 * up its marks with no time range, so the scores are ready on creation. Instances are made only
 * through Empty and FromMarks.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    public class GradedMarkGroup : GradedTransient, IHaveExtraNotes, IGradedRange
    {
        [Observable] public virtual BeatRange BeatRange { get; }
        [Observable] public virtual MeasureRange MeasureRange { get; }
        [Observable] public long NextMeasureIndex { get; }
        private List<GradedMark> Marks { get; }
        private List<GradedNote> Notes { get; }
        public List<PlayedNote> ExtraNotes { get; }
        [Observable] public double DifficultyAdjustment { get; }
        /// <summary>
        /// The group adjustment scaled by the options' multiplier, e.g. 1.5 and 2 give 3.
        /// </summary>
        public double DifficultyMult => DifficultyAdjustment * Options.DifficultyMult;

        public override List<PlayedNote> PlayedNotes => Marks.SelectMany(m => m.PlayedNotes).Union(ExtraNotes).ToList();
        public override List<IGradedObject> GradedChildren => Marks.Cast<IGradedObject>().ToList();

        private GradedMarkGroup(IZContext context, GradingOptions opts, BeatRange beats, List<GradedMeasure> measures, List<GradedMark> allMarks,
            double diffAdj)
            : base(context, opts)
        {
            var lastMeasure = measures.LastOrDefault();

            BeatRange = beats;
            // Both ends fall back to 0 when no measures are given.
            MeasureRange = new MeasureRange(measures.FirstOrDefault()?.MeasureIndex ?? 0, lastMeasure?.MeasureIndex ?? 0);

            Marks = allMarks;
            Notes = Marks.SelectMany(m => m.GradedNotes).ToList();

            // Distinct keeps a played note shared by several marks once, and NotesExtra counts
            // that deduplicated list.
            ExtraNotes = Marks.SelectMany(m => m.ExtraNotes).Distinct().ToList();
            NotesExtra = (uint) ExtraNotes.Count;

            DifficultyAdjustment = diffAdj;
            // Stays on the last measure when it still contains the group's final beat, otherwise
            // points at the next one; e.g. a last measure of 4 gives 4 or 5.
            NextMeasureIndex = lastMeasure == null
                ? 0
                : lastMeasure.MeasureIndex + (lastMeasure.ExpectedMeasure.ContainsBeatNumber(beats.Maximum) ? 0 : 1);

            ((IGradedObject) this).RollupChildren(null);
        }

        public static GradedMarkGroup Empty(IZContext context, GradingOptions opts, double diffMult = 1)
            => new GradedMarkGroup(context, opts, new BeatRange(0), new List<GradedMeasure>(), new List<GradedMark>(), diffMult);

        /// <summary>
        /// Falls back to an empty group when either list is empty. Otherwise the beats run from the
        /// earliest mark start to the latest mark end, whatever order the marks are listed in.
        /// </summary>
        public static GradedMarkGroup FromMarks(IZContext context, List<GradedMeasure> measures, List<GradedMark> marks, GradingOptions opts,
            double diffMult = 1)
        {
            if (!measures.Any() || !marks.Any())
                return Empty(context, opts, diffMult);

            var beats = new BeatRange(marks.Min(m => m.ExpectedMark.BeatNumber), marks.Max(m => m.ExpectedMark.GetBeatEndNumber()));
            return new GradedMarkGroup(context, opts, beats, measures, marks, diffMult);
        }

        public override void RollupRange(IScoreTimeRange timeRange = null) => ((IGradedObject) this).RollupChildren(timeRange);
        public override string ToString() => $"{MeasureRange} {BeatRange} {base.ToString()}";
    }
}
