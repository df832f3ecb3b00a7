/*
 * Works out a new tempo from a MusicXML metronome mark, as beats per minute plus the length of one
 * beat in quarter notes. A mark with a per-minute value sets the tempo directly from its beat
 * unit. A mark that relates two note groups with "equals" scales the previous tempo. Its notes are
 * summed into segments, where ties join notes, and the segments are split into a left and a right
 * side. Any other mark leaves the previous pair unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml
{
    public static class MetronomeMath
    {
        static double QuartersFromMetronomeNote(MetronomeNote n)
        {
            // A dotless note has no dot list, which counts as zero dots.
            int dotCount = n.MetronomeDot?.Count ?? 0;
            double quarters = BeatFragments.GetQuarterNoteCount(BeatFragments.FromString(n.MetronomeType.Value), dotCount);
            double tupletRatio = 1;

            if (n.MetronomeTuplet != null)
            {
                int actual = (int)n.MetronomeTuplet.ActualNotes.Value;
                uint normal = n.MetronomeTuplet.NormalNotes.Value;
                // When the tuplet names no normal type, the note's own type is used, so the two
                // durations in the ratio cancel.
                string normalType = n.MetronomeTuplet.NormalType?.Value ?? n.MetronomeType.Value;
                int normalDot = n.MetronomeTuplet.NormalDot?.Count ?? 0;

                double normalQuarters = BeatFragments.GetQuarterNoteCount(BeatFragments.FromString(normalType), normalDot);
                double baseQuarters = BeatFragments.GetQuarterNoteCount(BeatFragments.FromString(n.MetronomeType.Value), dotCount);
                // Ratio is normal × normal duration ÷ (actual × note duration); with equal types a
                // 3-in-2 triplet gives 2 ÷ 3 of the plain note value.
                tupletRatio = (double)normal * normalQuarters / (actual * baseQuarters);
            }

            return quarters * tupletRatio;
        }

        static List<double> BuildSegments(IReadOnlyList<MetronomeNote> notes)
        {
            var segments = new List<double>();
            double segment = 0;
            bool inTie = false;

            for (int i = 0; i < notes.Count; i++)
            {
                MetronomeNote n = notes[i];
                double q = QuartersFromMetronomeNote(n);
                // A tied note keeps adding to the running segment until the note that stops the
                // tie.
                segment += q;

                string tieType = n.MetronomeTied?.Type?.ToLowerInvariant();

                if (tieType == "start")
                {
                    inTie = true;
                }
                else if (tieType == "stop")
                {
                    segments.Add(segment);
                    segment = 0;
                    inTie = false;
                }
                else if (!inTie)
                {
                    // An untied note outside a tie forms its own segment, e.g. notes a (tie
                    // start), b (tie stop), c give segments [a+b, c].
                    segments.Add(segment);
                    segment = 0;
                }
            }

            // A tie that starts but never stops is still kept as a final segment.
            if (segment > 0)
                segments.Add(segment);

            return segments;
        }

        static (double lhsQuarters, double rhsQuarters) SplitLhsRhs(List<double> segments)
        {
            if (segments.Count == 0)
                return (0, 0);
            // A single segment is treated as the left side with a right side of one quarter.
            if (segments.Count == 1)
                return (segments[0], 1);
            if (segments.Count == 2)
                return (segments[0], segments[1]);
            if (segments.Count == 3)
                return (segments[0] + segments[1], segments[2]);

            // With four or more segments the first floor(n ÷ 2) go left, e.g. five segments give
            // s0+s1 against s2+s3+s4.
            int mid = segments.Count / 2;
            double lhs = 0, rhs = 0;

            for (int i = 0; i < mid; i++)
                lhs += segments[i];
            for (int i = mid; i < segments.Count; i++)
                rhs += segments[i];

            // Keeps the caller's division by the right side from dividing by zero.
            if (rhs == 0)
                rhs = 1;

            return (lhs, rhs);
        }

        static double BeatUnitToQuarters(Metronome m)
        {
            int dotCount = m.BeatUnitDot?.Count ?? 0;
            double quarters = BeatFragments.GetQuarterNoteCount(BeatFragments.FromString(m.BeatUnit.Value), dotCount);

            foreach (BeatUnitTied bt in m.BeatUnitTied)
            {
                // Each tied beat unit adds its own duration, so a tied beat unit lengthens the
                // beat.
                quarters += BeatFragments.GetQuarterNoteCount(BeatFragments.FromString(bt.BeatUnit.Value), bt.BeatUnitDot.Count);
            }

            return quarters;
        }

        public static (double nextBpm, double nextQuartersPerBeat) GetTempo(this Metronome m, double lastBpm, double lastQuartersPerBeat)
        {
            if (m.PerMinute != null && !string.IsNullOrWhiteSpace(m.PerMinute.Value))
            {
                // Keeps the previous pair on a non-numeric per-minute value; the invariant culture
                // keeps "." as the decimal mark.
                if (!double.TryParse(m.PerMinute.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double bpm))
                    return (lastBpm, lastQuartersPerBeat);
                double beatUnitQuarters = BeatUnitToQuarters(m);

                // The beat unit's length in quarters becomes the new quarters-per-beat along with
                // the parsed rate.
                return (bpm, beatUnitQuarters);
            }

            if (m.MetronomeNote.Count > 0)
            {
                if (string.Equals(m.MetronomeRelation?.Value, "equals", StringComparison.OrdinalIgnoreCase))
                {
                    var segmentBeats = BuildSegments(m.MetronomeNote);
                    var (lhsQuarters, rhsQuarters) = SplitLhsRhs(segmentBeats);

                    if (rhsQuarters > 0)
                    {
                        // The previous quarter-note rate is divided by the right side, e.g. 120
                        // bpm at one quarter per beat with a right side of 0.5 gives 240 bpm, and
                        // the left side becomes the new beat length.
                        double nextBpm = lastBpm * lastQuartersPerBeat / rhsQuarters;
                        return (nextBpm, lhsQuarters);
                    }
                }
            }

            return (lastBpm, lastQuartersPerBeat);
        }
    }
}
