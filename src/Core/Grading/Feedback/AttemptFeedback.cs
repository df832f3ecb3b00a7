/*
 * Turns an attempt digest into at most three plain-language coaching lines and an optional line of
 * praise, and times the reveal of a result's score and stars. Compose ranks the digest's facts by
 * cost and writes a sentence for each fact kind it knows. When no fact yields a line, it falls
 * back to a speed or score note. Praise comes from the best passage or from a clean streak of
 * notes. FocusBar narrows an attempt's grading to one measure and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Grading.Feedback
{
    /// <summary>
    /// One coaching line; MeasureIndex and StaffIndex stay null for lines not tied to a bar, such
    /// as the speed and score fallbacks.
    /// </summary>
    public class FeedbackLine : TransientObject
    {
        [ApiFormat] public long? MeasureIndex { get; set; }
        [ApiFormat] public long? StaffIndex { get; set; }
        [ApiFormat] public string Text { get; set; } = "";
        [ApiFormat] public string Kind { get; set; } = "";

        public FeedbackLine() : base(null) { }
    }

    public class AttemptFeedback : TransientObject
    {
        [ApiFormat] public List<FeedbackLine> Lines { get; set; } = new List<FeedbackLine>();
        [ApiFormat] public string Praise { get; set; } = "";
        public const int MaximumLines = 3;

        public AttemptFeedback() : base(null) { }

        public static AttemptFeedback Compose(AttemptDigest digest)
        {
            AttemptFeedback feedback = new AttemptFeedback();
            // Costliest facts come first; ties go to the earlier measure, then the lower staff,
            // then kind by ordinal order, so equal digests give the same lines.
            var facts = digest.Facts.OrderByDescending(f => f.Cost).ThenBy(f => f.MeasureIndex).ThenBy(f => f.StaffIndex).ThenBy(f => f.Kind, StringComparer.Ordinal);
            foreach (AttemptFact fact in facts)
            {
                // Measure indices start at zero, so index 0 is shown as bar 1.
                string bar = (fact.MeasureIndex + 1).ToString(CultureInfo.InvariantCulture);
                // Early and late offsets share one wording, so the sign is dropped: -0.34 prints
                // as 0.3.
                string seconds = Math.Abs(fact.Seconds).ToString("0.0", CultureInfo.InvariantCulture);
                // Unknown kinds map to null and are skipped without using up a line; the
                // wrong-note text is trimmed so an empty theory leaves no trailing space.
                string text = fact.Kind switch
                {
                    "hesitation" => $"You paused {seconds} s before {fact.Notes} in bar {bar}. Practice the lead-in slowly with your {fact.Hand}.",
                    "drag" => $"Your {fact.Hand} was {seconds} s late across {fact.Count} bars, starting at bar {bar}. Match its attacks to the beat.",
                    "rush" => $"Your {fact.Hand} was {seconds} s early across {fact.Count} bars, starting at bar {bar}. Wait for the beat.",
                    "wrong-note" => $"Your {fact.Hand} played {fact.Notes} instead of {fact.Intended} {fact.Count} times, starting in bar {bar}. {fact.Theory}".TrimEnd(),
                    "misses" => $"Your {fact.Hand} missed {fact.Count} notes in bar {bar}. Try that bar slowly.",
                    "extras" => $"Your {fact.Hand} added {fact.Count} extra notes in bar {bar}. Land each chord before moving on.",
                    _ => null
                };
                if (text != null)
                {
                    feedback.Lines.Add(new FeedbackLine { Text = text, Kind = fact.Kind, MeasureIndex = fact.MeasureIndex, StaffIndex = fact.StaffIndex });
                    // Stops at three lines, so the lowest-cost facts are the ones left out.
                    if (feedback.Lines.Count == MaximumLines) break;
                }
            }
            // The fallbacks apply only when no fact produced a line; "Too slow" wins when both
            // reasons are present.
            if (feedback.Lines.Count == 0)
            {
                if (digest.ReasonsNotLevelUp.Contains("Too slow"))
                    feedback.Lines.Add(new FeedbackLine { Kind = "speed", Text = "This take was too slow to move up. Join two bars without a pause." });
                else if (digest.ReasonsNotLevelUp.Contains("Score too low"))
                    feedback.Lines.Add(new FeedbackLine { Kind = "score", Text = "This score is below the next level. Repeat a short section at this speed." });
            }
            // A best passage takes priority; failing that, a streak is praised only when every
            // note was hit and none were extra.
            AttemptFact best = digest.BestPassage;
            if (best != null)
                feedback.Praise = best.Count == 1
                    ? $"Bar {best.MeasureIndex + 1} had every note and steady timing."
                    : $"Bars {best.MeasureIndex + 1}–{best.MeasureStop + 1} had every note and steady timing.";
            else if (digest.LongestStreak > 1 && digest.NotesHit == digest.NoteCount && digest.NotesExtra == 0)
                feedback.Praise = $"You hit {digest.LongestStreak} notes in a row.";
            return feedback;
        }
    }

    public static class AttemptResultReveal
    {
        public const double ScoreSeconds = .6;
        public const double StarSeconds = .2;
        /// <summary>
        /// Score reveal progress clamped to 0..1: 0.3 s gives .5, and anything past .6 s gives 1.
        /// </summary>
        public static double Fraction(double elapsed) => Math.Max(0, Math.Min(1, elapsed / ScoreSeconds));
        /// <summary>
        /// One star per .2 s, capped at the earned count clamped to 0..3. The 1e-6 keeps exact
        /// multiples from rounding down: 0.6 / 0.2 comes out just under 3 in floating point, and
        /// without it the third star would wait another step.
        /// </summary>
        public static int VisibleStars(double elapsed, int earned) => Math.Min(Math.Clamp(earned, 0, 3), Math.Max(0, (int)(elapsed / StarSeconds + 1e-6)));

        /// <summary>
        /// Returns false without changes when the two attempts are for different score parts by
        /// reference, when no primary-staff measure has that Id, or when the measure lies outside
        /// the playable range. Otherwise it regrades only that measure's beats.
        /// </summary>
        public static bool FocusBar(GradedAttempt next, GradedAttempt previous, long measureIndex)
        {
            if (!ReferenceEquals(next.ExpectedScorePart, previous.ExpectedScorePart)) return false;
            Measure measure = next.ExpectedScorePart.PrimaryStaff.Measures.Find(m => m.Id == measureIndex);
            if (measure == null || measureIndex < next.Options.Playable.MeasureRange.Minimum || measureIndex > next.Options.Playable.MeasureRange.Maximum) return false;
            GradingOptions mistakeFocus = next.Options;
            // Measure and beat bounds are both pinned to the one measure, so the reload grades
            // nothing else.
            mistakeFocus.MeasureStart = measureIndex;
            mistakeFocus.MeasureStop = measureIndex;
            mistakeFocus.BeatStart = measure.BeatNumber;
            mistakeFocus.BeatStop = SongBeatSpans.GetBeatEndNumber(measure);
            next.LoadScorePartGrading(next.ExpectedScorePart, mistakeFocus, null);
            return true;
        }
    }
}
