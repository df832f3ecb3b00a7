/*
 * Turns the notes of a score part into a beat-ordered list of rhythm onsets, one per distinct beat
 * that has a played, untied note on any staff. Each onset records its time in seconds, the measure
 * it falls in (found among the primary staff's measures), that measure's time signature and the
 * beat offset inside it. Pattern ids are built from these offsets. Phrases with more than
 * MaxOnsets onsets either throw or yield an empty list, depending on the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One attack point. Beat, LocalBeat and MeasureBeats are in the score's beat units; Seconds is
    /// scaled by tempo.
    /// </summary>
    public sealed class RhythmOnset
    {
        public string Id { get; }
        public long StaffId { get; }
        public long Beat { get; }
        public double Seconds { get; }
        public int MeasureIndex { get; }
        public int Numerator { get; }
        public int Denominator { get; }
        public long LocalBeat { get; }
        public long MeasureBeats { get; }
        public string MarkId { get; }

        public RhythmOnset(
            string id,
            long staffId,
            long beat,
            double seconds,
            int measureIndex,
            int numerator,
            int denominator,
            long localBeat,
            long measureBeats,
            string markId)
        {
            Id = id;
            StaffId = staffId;
            Beat = beat;
            Seconds = seconds;
            MeasureIndex = measureIndex;
            Numerator = numerator;
            Denominator = denominator;
            LocalBeat = localBeat;
            MeasureBeats = measureBeats;
            MarkId = markId;
        }
    }

    public static class RhythmOnsets
    {
        public const int MaxOnsets = 64;

        /// <summary>
        /// Covers the whole part with no beat range, and throws on more than MaxOnsets onsets.
        /// </summary>
        public static List<RhythmOnset> Collect(ScorePart part, int tempoBpm)
        {
            return Collect(part, tempoBpm, null, null, true);
        }

        public static List<RhythmOnset> Collect(ScorePart part, int tempoBpm, long? beatStart, long? beatStop, bool throwIfOver)
        {
            // A tempo of zero or below falls back to 120.
            var tempo = tempoBpm > 0 ? tempoBpm : 120;
            var beatSeconds = 120.0 / tempo;

            var measures = part.PrimaryStaff.Measures.ToList();
            // Keyed by beat number, so values come out in ascending beat order and a beat shared
            // by several staves or marks keeps only the first attack seen. Staves are walked by
            // ascending id, so the lowest staff id wins.
            var seen = new SortedDictionary<long, RhythmOnset>();

            foreach (var staff in part.Staves.OrderBy(s => s.Id))
            {
                foreach (var measure in staff.Measures)
                {
                    foreach (var mark in measure.Marks)
                    {
                        // Both range bounds are inclusive, and a null bound leaves that side open.
                        if (beatStart != null && mark.BeatNumber < beatStart.Value) continue;
                        if (beatStop != null && mark.BeatNumber > beatStop.Value) continue;
                        if (!IsAttack(mark)) continue;
                        var beat = mark.BeatNumber;
                        if (seen.ContainsKey(beat)) continue;

                        var measureIndex = MeasureIndex(measures, mark.BeatNumber);
                        // The measure comes from the primary staff; the measure being walked is
                        // used only when the primary staff has no measures.
                        var owner = measureIndex >= 0 && measureIndex < measures.Count ? measures[measureIndex] : measure;
                        var time = owner.TimeSignature ?? new TimeSignature();
                        var measureBeats = time.GetMeasureBeatDuration(128L);
                        // A duration of zero or below falls back to 512, so later fractions never
                        // divide by zero.
                        if (measureBeats <= 0) measureBeats = 512L;
                        // Offset from the measure start, clamped to 0 for a mark that sits before
                        // it.
                        var local = mark.BeatNumber - owner.BeatNumber;
                        if (local < 0) local = 0;

                        var secondsRatio = (double)BeatToTime.GetTimeOfBeatNumber(part, mark.BeatNumber);
                        var seconds = secondsRatio * beatSeconds;

                        // The id joins staff and beat, e.g. staff 2 at beat 384 gives "s2b384".
                        seen[beat] = new RhythmOnset(
                            "s" + staff.Id + "b" + beat,
                            staff.Id,
                            beat,
                            seconds,
                            measureIndex < 0 ? 0 : measureIndex,
                            time.Numerator,
                            time.Denominator,
                            local,
                            measureBeats,
                            mark.Id.ToString());
                    }
                }
            }

            var found = seen.Values.ToList();
            // The limit is checked after the whole range is collected, not during the walk.
            if (found.Count > MaxOnsets)
            {
                if (throwIfOver) throw new ArgumentException($"Rhythm phrase has more than {MaxOnsets} onsets");
                return new List<RhythmOnset>();
            }
            return found;
        }

        /// <summary>Playable attack edge, not tied continuation.</summary>
        public static bool IsAttack(Mark mark) =>
            mark.Notes.Any(n => !n.Flags.HasFlag(NoteFlag.Rest) && !NoteFlags.IsTiedToPriorNote(n.Flags));

        /// <summary>
        /// Linear search for the measure whose span from start up to start + duration holds the
        /// beat. A beat past every measure maps to the last one, and -1 means there are no
        /// measures, which the caller stores as 0.
        /// </summary>
        private static int MeasureIndex(List<Measure> measures, long beat)
        {
            for (var i = 0; i < measures.Count; i++)
            {
                var measure = measures[i];
                var end = measure.BeatNumber + (measure.TimeSignature ?? new TimeSignature()).GetMeasureBeatDuration(128L);
                if (beat >= measure.BeatNumber && beat < end)
                {
                    return i;
                }
            }

            if (measures.Count > 0)
            {
                return measures.Count - 1;
            }

            return -1;
        }
    }
}
