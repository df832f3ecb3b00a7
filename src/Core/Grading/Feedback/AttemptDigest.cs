/*
 * Condenses a graded attempt into a flat digest of feedback facts. From copies the attempt's
 * summary numbers. It then walks each staff to find hesitations between successive chords,
 * contiguous stretches of off-time playing, misses, clusters of extra notes and single wrong
 * notes. Last, it scans all staves together for the longest qualifying passage. Single wrong notes
 * are kept in WrongNotes and grouped into parcels in Facts, and StaffTimings gets one entry per
 * staff. ToString hands the finished digest to AttemptFeedback.Compose, so it reads what From
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Feedback
{
    public class AttemptDigest : TransientObject
    {
        /// <summary>
        /// These are the thresholds From uses. A hesitation must exceed both 1 second and 3x the
        /// staff's median gap. A wrong-note parcel needs 2 repeats unless it has a theory line. An
        /// extras fact needs 3 extra notes in one measure. A measure or staff counts as off-time
        /// only beyond 0.05 seconds of average attack timing.
        /// </summary>
        public const double MinimumHesitationSeconds = 1.0;
        public const double MedianHesitationMultiplier = 3.0;
        public const int RepeatedWrongNoteCount = 2;
        public const int ExtraClusterCount = 3;
        public const double HandTimingSeconds = 0.05;

        /// <summary>
        /// Filled staff by staff with hesitations, misses, extras and the longest timing run, with
        /// wrong-note parcels appended after all staves.
        /// </summary>
        [ApiFormat]
        public List<AttemptFact> Facts { get; set; } = new List<AttemptFact>();
        [ApiFormat]
        public AttemptFact BestPassage { get; set; }
        [ApiFormat]
        public short Score { get; set; }
        [ApiFormat]
        public string Focus { get; set; } = "";
        [ApiFormat]
        public short Accuracy { get; set; }
        [ApiFormat]
        public short Timing { get; set; }
        [ApiFormat]
        public uint NotesHit { get; set; }
        [ApiFormat]
        public uint NoteCount { get; set; }
        [ApiFormat]
        public uint NotesExtra { get; set; }
        [ApiFormat]
        public double Minutes { get; set; }
        [ApiFormat]
        public SkillLevel Skill { get; set; }
        [ApiFormat]
        public List<string> ReasonsNotLevelUp { get; set; } = new List<string>();
        [ApiFormat]
        public bool IsLevelUp { get; set; }
        [ApiFormat]
        public bool IsLevelDown { get; set; }
        [ApiFormat]
        public int Stars { get; set; }
        [ApiFormat]
        public int VelocityMin { get; set; }
        [ApiFormat]
        public double VelocityMedian { get; set; }
        [ApiFormat]
        public int VelocityMax { get; set; }
        [ApiFormat]
        public int LongestStreak { get; set; }
        [ApiFormat]
        public List<AttemptFact> StaffTimings { get; set; } = new List<AttemptFact>();
        [ApiFormat]
        public List<AttemptFact> WrongNotes { get; set; } = new List<AttemptFact>();

        public AttemptDigest() : base(null)
        {
        }

        public static AttemptDigest From(GradedAttempt attempt)
        {
            // IsLevelUp is derived only from this list being empty, so the two cannot disagree.
            var reasons = attempt.GetReasonsNotLevelUp();
            var d = new AttemptDigest
            {
                Score = attempt.Score,
                Accuracy = attempt.Accuracy,
                Timing = attempt.Timing,
                NotesHit = attempt.NotesHit,
                NoteCount = attempt.NoteCount,
                NotesExtra = attempt.NotesExtra,
                Minutes = attempt.Minutes,
                Skill = attempt.Options.Skill,
                Focus = attempt.DrillDown?.FocusGroup.ToString() ?? attempt.Options.Focus.ToString(),
                ReasonsNotLevelUp = reasons,
                IsLevelUp = reasons.Count == 0,
                IsLevelDown = attempt.IsLevelDown,
                Stars = attempt.Stars
            };

            // Sorting ascending lets the first and last entries give min and max and lets Median
            // index the middle directly; with no played notes the three velocity fields stay 0.
            var velocities = attempt.PlayedNotes.Select(n => (double)n.Velocity).OrderBy(n => n).ToList();
            if (velocities.Count > 0)
            {
                d.VelocityMin = (int)velocities[0];
                d.VelocityMax = (int)velocities[^1];
                d.VelocityMedian = Median(velocities);
            }

            var wrongNotes = new List<AttemptFact>();
            foreach (var staff in attempt.Staves)
            {
                // 1-based, part order: treble staff is hand one; "staff 1" when there is only one.
                var hand = attempt.Staves.Count == 2
                    ? (staff == attempt.Staves[0] ? "right hand" : "left hand")
                    : "staff " + (staff.StaffIndex + 1);
                // These hold the previous mark's earliest played onset and its score time, so each
                // mark is compared with the one before it and the first mark on a staff yields no
                // hesitation.
                double? mediumHesitation = null, mediumResponse = null;
                // A marked hesitation relative to the median burst: at least the cadence beat and at least 3x the median.
                var hesitations = new List<AttemptFact>();
                AttemptFact Fact(string kind, long measure) => new AttemptFact
                {
                    Kind = kind, MeasureIndex = measure, MeasureStop = measure, StaffIndex = staff.StaffIndex, Hand = hand
                };

                // Only marks with at least one hit, non-skipped note take part, ordered by beat
                // and then by mark index.
                foreach (var mark in staff.GradedMeasures.SelectMany(m => m.GradedMarks).Where(m => m.GradedNotes.Any(n => n.IsHit && !n.IsGradingSkipped)).OrderBy(m => m.ExpectedMark.BeatNumber).ThenBy(m => m.MarkIndex))
                {
                    var hit = mark.GradedNotes.Where(n => n.IsHit && !n.IsGradingSkipped).ToList();
                    double min = (double)hit.Min(n => n.PlayedNote.TimeStart);
                    // Dividing by the tempo multiplier puts the score time on the scale of the
                    // played start times, e.g. a beat at 4 s with multiplier 0.5 is expected at 8
                    // s.
                    double scoreTime = (double)(attempt.ExpectedScorePart.GetTimeOfBeatNumber(mark.ExpectedMark.BeatNumber) / attempt.Options.TempoMultiplier);
                    if (mediumHesitation != null && mediumResponse != null)
                    {
                        var fact = Fact("hesitation", mark.Measure.MeasureIndex);
                        // The played gap minus the expected gap, clamped at zero: previous onset
                        // 10.0 s, this one 12.5 s and a score gap of 1.0 s give 1.5 s, while
                        // arriving ahead of the score gives 0.
                        fact.Seconds = Math.Max(0, min - mediumHesitation.Value - (scoreTime - mediumResponse.Value));
                        // Names come from every graded note of the mark, missed ones included,
                        // with duplicates removed.
                        fact.Notes = string.Join("–", mark.GradedNotes.Select(n => n.ExpectedNote.NoteUnicode).Distinct());
                        fact.Cost = hit.Sum(TimingPointLoss); // timing points lost across this chord's notes
                        hesitations.Add(fact);
                    }
                    mediumHesitation = min;
                    mediumResponse = scoreTime;
                }

                // Mark the stretches that ran late of the player's own cadence (their median response gap).
                double threshold = Math.Max(MinimumHesitationSeconds, MedianHesitationMultiplier * Median(hesitations.Select(g => g.Seconds).OrderBy(n => n).ToList()));
                // Example: gaps 0.1, 0.2 and 1.5 have median 0.2, so the threshold is max(1.0,
                // 0.6) = 1.0 and only the 1.5 s gap is kept; a staff with no gaps has median 0 and
                // threshold 1.0.
                d.Facts.AddRange(hesitations.Where(g => g.Seconds > threshold));

                var played = staff.GradedMeasures.SelectMany(m => m.GradedMarks).SelectMany(m => m.GradedNotes).Where(n => n.IsHit && !n.IsGradingSkipped).ToList();
                // Streak + 1 turns each hit note's streak into a run length; the digest keeps the
                // largest over all staves, and a staff with no hits contributes 0.
                d.LongestStreak = Math.Max(d.LongestStreak, played.Select(n => n.Streak + 1).DefaultIfEmpty(0).Max());
                // When there are no hits this is 0, which also prevents any run from forming
                // below.
                double staffTiming = played.Count == 0 ? 0.0 : played.Average(n => (double)n.TimingAttack);

                // A stretch played on average late or early, in the hand's own cadence. Lead and lag both; the sign tells them apart,
                // and timing points are what the player paid for it.
                AttemptFact runLate = null, runEarly = null;
                // runLate is the run being extended and runEarly the longest seen so far. A
                // measure joins only if its own average and the staff average both exceed 0.05 s
                // with the same sign. So a staff with a negative average yields only drag runs,
                // and a positive one yields only rush runs.
                foreach (var measure in staff.GradedMeasures.OrderBy(m => m.MeasureIndex))
                {
                    var measureNotes = measure.GradedMarks.SelectMany(m => m.GradedNotes).ToList();
                    var hits = measureNotes.Where(n => n.IsHit && !n.IsGradingSkipped).ToList();
                    double t = hits.Count == 0 ? 0.0 : hits.Average(n => (double)n.TimingAttack);
                    if (Math.Abs(t) > HandTimingSeconds && Math.Sign(t) == Math.Sign(staffTiming) && Math.Abs(staffTiming) > HandTimingSeconds)
                    {
                        // A new run starts when there is none or this index is not one past its
                        // end, so a gap in indices or a failing measure, which resets runLate,
                        // splits runs.
                        if (runLate == null || measure.MeasureIndex != runLate.MeasureStop + 1)
                            runLate = Fact(t < 0 ? "drag" : "rush", measure.MeasureIndex);
                        runLate.MeasureStop = measure.MeasureIndex;
                        // This is the staff average, not this measure's, so every run on a staff
                        // carries the same value.
                        runLate.Seconds = staffTiming;
                        runLate.Count++;
                        runLate.Cost += hits.Sum(TimingPointLoss);
                        // Strict greater-than keeps the earliest of equally long runs; because
                        // runEarly can be the same object as runLate, later measures keep growing
                        // it.
                        if (runEarly == null || runLate.Count > runEarly.Count) runEarly = runLate;
                    }
                    else runLate = null;

                    // Missed notes, and unexpected ones counted so a run of extra notes reads as such rather than as isolated slips.
                    int missed = measureNotes.Count(n => n.IsMissed);
                    if (missed > 0)
                    {
                        var fact = Fact("misses", measure.MeasureIndex);
                        fact.Count = missed;
                        // Misses are counted over all notes of the measure, skipped or not, and
                        // each costs the point value its streak would have earned.
                        fact.Cost = measureNotes.Where(n => n.IsMissed).Sum(n => (double)GradedNote.PointValue(attempt.Options, n.Streak));
                        d.Facts.Add(fact);
                    }
                    // Measures with fewer than three extras get no extras fact, but their extras
                    // still go through the wrong-note loop below.
                    int extras = measure.GradedMarks.Sum(m => m.ExtraNotes.Count);
                    if (extras >= ExtraClusterCount)
                    {
                        var fact = Fact("extras", measure.MeasureIndex);
                        fact.Count = extras;
                        fact.Cost = extras * (double)Graded.Grading.GetExtraNotePenaltyPerPoint(attempt.Options.Skill);
                        d.Facts.Add(fact);
                    }

                    // A wrong note: the played extra against the nearest score note it could have been.
                    foreach (var mark in measure.GradedMarks)
                    {
                        foreach (var extra in mark.ExtraNotes)
                        {
                            // Picks the nearest pitched score note in the same mark by semitone
                            // distance, with ties going to the lower note index; a mark with no
                            // pitched notes gives its extras no wrong-note fact.
                            var nearest = mark.GradedNotes.Where(n => n.ExpectedNote.Pitch != null).OrderBy(n => Math.Abs(n.ExpectedNote.Pitch.ToSemitoneNumber() - extra.Semitone)).ThenBy(n => n.NoteIndex).FirstOrDefault();
                            if (nearest == null) continue;
                            var fact = Fact("wrong-note", measure.MeasureIndex);
                            fact.Notes = extra.Pitch.ToString();
                            fact.Intended = nearest.ExpectedNote.NoteUnicode + nearest.ExpectedNote.NoteOctave;
                            fact.Count = 1;
                            // The extra costs its own points; a nearest note that was also missed adds its point value.
                            fact.Cost = Graded.Grading.GetExtraNotePenaltyPerPoint(attempt.Options.Skill) + (nearest.IsMissed ? GradedNote.PointValue(attempt.Options, nearest.Streak) : 0.0);
                            int semis = Math.Abs(nearest.ExpectedNote.Pitch.ToSemitoneNumber() - extra.Semitone);
                            KeySignature key = attempt.ExpectedScorePart.GetKeySignature(mark.ExpectedMark.BeatNumber);
                            // The expected note's letter and octave with no accidental, which lets
                            // the checks below tell whether the score or the player used the plain
                            // letter.
                            var expectedPitch = Sounds.Notes.NotePitch.FromLetter(nearest.ExpectedNote.NoteLetter, 0, nearest.ExpectedNote.NoteOctave);
                            // True when the key's scale has an accidental on the expected letter
                            // and that scale note matches the expected pitch, meaning the score
                            // follows the key's accidental.
                            bool keyUses = key.Scale.Notes.Any(p => Sounds.Notes.NoteProperNames.ToNoteLetter(p) == nearest.ExpectedNote.NoteLetter
                                && Sounds.Notes.NoteProperNames.ToAccidentalValue(p) != 0
                                && Sounds.Notes.NoteProperNames.ToNoteName(p) == nearest.ExpectedNote.Pitch.NoteName);
                            // Theory applies only to one-semitone slips. The first case is the
                            // score following the key's accidental while the player hit the plain
                            // letter. The second is the score asking for the plain letter while
                            // the player hit the key's accidental on it. Any other semitone slip
                            // gets the generic line, and wider slips get none.
                            if (semis == 1 && keyUses && extra.Semitone == expectedPitch.ToSemitoneNumber())
                                fact.Theory = "The key of " + key + " uses " + nearest.ExpectedNote.NoteUnicode + ".";
                            else if (semis == 1 && nearest.ExpectedNote.Pitch.ToSemitoneNumber() == expectedPitch.ToSemitoneNumber() && key.Scale.Notes.Any(p => Sounds.Notes.NoteProperNames.ToNoteLetter(p) == nearest.ExpectedNote.NoteLetter && Sounds.Notes.NoteProperNames.ToAccidentalValue(p) != 0 && (int)Sounds.Notes.NoteProperNames.ToNoteName(p) == extra.Semitone % 12))
                                fact.Theory = "The score asks for a natural here, even though the key uses an accidental.";
                            else if (semis == 1)
                                fact.Theory = "These notes are a semitone apart.";
                            wrongNotes.Add(fact);
                        }
                    }
                }
                if (runEarly != null) d.Facts.Add(runEarly);
                // Anchored at the staff's longest run when there is one; otherwise at the first
                // graded measure as listed, or 0 for a staff with none, and with Count 0.
                var stretch = Fact("staff-timing", runEarly == null ? (staff.GradedMeasures.FirstOrDefault()?.MeasureIndex ?? 0) : runEarly.MeasureIndex);
                stretch.Seconds = staffTiming;
                stretch.Count = runEarly?.Count ?? 0;
                stretch.MeasureStop = runEarly?.MeasureStop ?? stretch.MeasureIndex;
                d.StaffTimings.Add(stretch);
            }

            // WrongNotes keeps every single slip in staff and measure order, while Facts receives
            // them grouped below.
            d.WrongNotes = wrongNotes;
            // Repeated identical wrong notes are one parcel, trained once with a count.
            foreach (var g in wrongNotes.GroupBy(f => (f.StaffIndex, f.Notes, f.Intended)))
            {
                // GroupBy keeps first-appearance order, so this is the earliest slip; the parcel
                // takes its start measure and theory, takes the latest end measure, and sums
                // counts and costs.
                var first = g.First();
                var parcel = new AttemptFact { Kind = first.Kind, MeasureIndex = first.MeasureIndex, MeasureStop = g.Max(f => f.MeasureStop), StaffIndex = first.StaffIndex, Hand = first.Hand, Notes = first.Notes, Intended = first.Intended, Theory = first.Theory, Count = g.Count(), Cost = g.Sum(f => f.Cost) };
                // A lone slip still appears when it carries a theory line.
                if (parcel.Count >= RepeatedWrongNoteCount || parcel.Theory.Length > 0) d.Facts.Add(parcel);
            }

            // A passage the player held: consecutive measures played with full accuracy and level-up timing.
            AttemptFact best = null;
            // Measures are grouped by index across staves and visited in index order, so an index
            // qualifies only when every staff's measure there passes.
            foreach (var run in attempt.Staves.SelectMany(s => s.GradedMeasures).GroupBy(m => m.MeasureIndex).OrderBy(g => g.Key))
            {
                // Checking NoteCount keeps an attempt with no notes from producing a passage.
                if (attempt.NoteCount > 0 && run.All(m => m.Accuracy == 10_000 && m.Timing >= Bips.FromFraction(Skills.Levels.UserSkillSong.LevelUpScore)))
                {
                    // Same run tracking as the timing runs: a non-consecutive index starts a new
                    // passage, and BestPassage keeps the longest, the earliest on ties.
                    if (best == null || best.MeasureStop + 1 != run.Key)
                        best = new AttemptFact { Kind = "best-passage", MeasureIndex = run.Key };
                    best.MeasureStop = run.Key;
                    best.Count++;
                    if (d.BestPassage == null || best.Count > d.BestPassage.Count) d.BestPassage = best;
                }
                else best = null;
            }
            return d;
        }

        /// <summary>
        /// Averages the two middle elements of an already sorted list. For [1, 2, 3, 4], indices 1
        /// and 2 give 2.5; an odd count uses the same index twice; an empty list gives 0.
        /// </summary>
        private static double Median(List<double> sorted) => sorted.Count == 0 ? 0 : (sorted[(sorted.Count - 1) / 2] + sorted[sorted.Count / 2]) / 2.0;

        /// <summary>
        /// Subtracts the points the note got from what it could earn at its streak, floored at 0;
        /// used as the timing cost of hesitations and runs.
        /// </summary>
        private static double TimingPointLoss(GradedNote note) => Math.Max(0.0, GradedNote.PointValue(note.Options, note.Streak) - (double)note.Points);

        /// <summary>
        /// Formats numbers with the invariant culture and appends the composed feedback lines
        /// joined by single spaces.
        /// </summary>
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "Score {0}%; {1}/{2} notes, {3} extras; {4}. {5}", Score.BipPct(),
                NotesHit, NoteCount, NotesExtra, Skill, string.Join(" ", AttemptFeedback.Compose(this).Lines.Select(l => l.Text)));
    }
}
