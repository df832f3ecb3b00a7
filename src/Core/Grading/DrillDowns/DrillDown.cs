/*
 * Finds where a graded attempt fell short of the drill-down thresholds in its options and records
 * which grading groups to focus on. FromRange does the core work: it keeps the thresholds a range
 * fails, ORs their groups into FocusGroup, and returns null when every threshold is met.
 * FromAttempt and FromAttemptedChunks feed ranges to FromRange and fall back to None. AsRepeat
 * links a new attempt's drill to the one before it, and Options lazily clones the attempt's
 * options for this drill.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.DrillDowns {
    internal class DrillDown : TransientObject, IAmInternal {
        /// <summary>
        /// Cache for Options, filled on first access so the clone is made at most once per drill.
        /// </summary>
        private GradingOptions _options;

        /// <summary>
        /// Only None drills carry GradingGroup.None; any drill built from failed thresholds has at
        /// least one group set.
        /// </summary>
        [Observable] public bool IsRequested => FocusGroup != GradingGroup.None;
        [Observable] public GradingGroup FocusGroup { get; }
        /// <summary>
        /// With no Repeat the value is 0. A repeat of that drill gets 0 + 1 = 1, and a repeat of
        /// the repeat gets 2.
        /// </summary>
        [Observable] public int RepeatIndex => Repeat != null ? Repeat.RepeatIndex + 1 : 0;

        public IGradedRange GradedObject { get; }
        public BeatRange BeatRange => GradedObject.BeatRange;
        public MeasureRange MeasureRange => GradedObject.MeasureRange;
        public DrillDown Repeat { get; private set; }

        private GradedAttempt Attempt { get; }
        private List<DrillDownThreshold> MissedThresholds { get; }
        public GradingOptions Options
            => _options ??= Attempt.Options.CloneForDrillDown(this);

        private DrillDown(
            GradedAttempt attempt,
            IGradedRange range,
            GradingGroup focus,
            params DrillDownThreshold[] thresholds
        ) : base(attempt.Context) {
            Attempt = attempt;
            FocusGroup = focus;
            MissedThresholds = thresholds.ToList();

            GradedObject = range;
        }

        public override string ToString()
            => "<Drill [" + BeatRange + " " + MeasureRange + "]: " +
                string.Join(", ", MissedThresholds) + ">";

        /// <summary>
        /// Grades the whole new attempt. It returns null when the attempt meets every threshold;
        /// otherwise it points back to this drill so RepeatIndex grows.
        /// </summary>
        public DrillDown AsRepeat(GradedAttempt attempt) {
            DrillDown repeat = FromAttempt(attempt);
            Log.Information("[DD] REPEAT? {@opts} {range} => {drill}", attempt.Options, repeat.BeatRange, repeat);

            if (!repeat.IsRequested) {
                return null;
            }

            repeat.Repeat = this;
            return repeat;
        }

        public static DrillDown None(GradedAttempt attempt) => new DrillDown(
            attempt,
            GradedMarkGroup.Empty(attempt.Context, attempt.Options),
            GradingGroup.None
        );

        public static DrillDown FromError(
            GradedAttempt attempt,
            GradedMarkGroup range,
            GradingGroup focus
        ) => new DrillDown(attempt, range, focus);

        public static DrillDown FromAttempt(GradedAttempt attempt)
            => FromRange(attempt, attempt) ?? None(attempt);

        /// <summary>
        /// Walks the chunks from last to first, adding measures and marks not already collected,
        /// until at least 12 marks are gathered or the chunks run out.
        /// </summary>
        public static DrillDown FromAttemptedChunks(GradedAttempt attempt, params IncrementalChunk[] considerChunks) {
            if (!considerChunks.Any()) {
                return None(attempt);
            }

            const double MarksWanted = 12;
            var grabMeasures = new List<GradedMeasure>();
            var grabMarks = new List<GradedMark>();
            for (int i = considerChunks.Length - 1; i >= 0 && grabMarks.Count < MarksWanted; i--) {
                grabMeasures.AddRange(
                    considerChunks[i].GradedMeasures.Where(
                        m => !grabMeasures.Contains(m)
                    )
                );
                grabMarks.AddRange(
                    considerChunks[i].GradedMarks.Where(
                        m => !grabMarks.Contains(m)
                    )
                );

                // Tries a drill once 6 or more marks are gathered. diffMult is count/12 clamped to
                // [0.2, 0.8]: 9 marks give 0.75, and 12 give 1.0 clamped to 0.8. If the range
                // passes, older chunks keep being added.
                if (grabMarks.Count >= (MarksWanted/2)) {
                    var diffMult = Math.Min(0.8, Math.Max(0.2, grabMarks.Count/MarksWanted));
                    var grabbed = GradedMarkGroup.FromMarks(
                        attempt.Context,
                        grabMeasures,
                        grabMarks,
                        attempt.Options,
                        diffMult
                    );

                    var drill = FromRange(attempt, grabbed);
                    if (drill != null) {
                        attempt.Log.Information(
                            "[DD] from {count}/{numMarks} * {e} extra @{diff}x: grade {@grade}",
                            grabMarks.Count,
                            MarksWanted,
                            attempt.NotesExtra,
                            diffMult,
                            grabbed
                        );
                        return drill;
                    }
                }
            }

            // Reached when no gathered range failed any threshold before the loop ended.
            return None(attempt);
        }

        private static DrillDown FromRange(GradedAttempt attempt, IGradedRange range) {
            // The thresholds are scaled by the range's own difficulty multiplier, so an easier
            // subset is judged against different pass marks.
            var thresholds = attempt.Options.GetDrillDownThresholds(range.DifficultyMult).Where(
                t => !t.IsMetBy(range)
            ).ToArray();
            if (!thresholds.Any()) {
                return null;
            }

            // For example, failing Accuracy and Timing thresholds gives FocusGroup = Accuracy |
            // Timing.
            GradingGroup group = GradingGroup.None;
            foreach (var threshold in thresholds) {
                group |= threshold.Group;
            }

            var drill = new DrillDown(attempt, range, group, thresholds);
            drill.Log.Debug("[DD] created {@drill}", drill);
            return drill;
        }
    }
}
