/*
 * Grades a list of tap times against expected onset times. Each expected time gets at most one tap
 * within a tolerance window, unmatched taps count as extras, and the run gets a score from 0 to 1,
 * a quality label and per-tap lines for display. Match sorts the expected times, cleans the taps
 * with Dedupe, walks both lists once in order, then scores the collected RhythmTapResult rows.
 * QualityFor and DescribeLine only read those rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One row of grading output. ExpectedIndex is -1 for extras, and misses carry a NaN tap time
    /// and zero error.
    /// </summary>
    public sealed class RhythmTapResult
    {
        public int ExpectedIndex { get; }
        public double TapSeconds { get; }
        public double ExpectedSeconds { get; }
        /// <summary>
        /// Tap time minus expected time, so a negative value means early.
        /// </summary>
        public double ErrorSeconds { get; }
        public bool Miss { get; }
        public bool Extra { get; }

        public RhythmTapResult(
            int expectedIndex,
            double tapSeconds,
            double expectedSeconds,
            double errorSeconds,
            bool miss,
            bool extra)
        {
            ExpectedIndex = expectedIndex;
            TapSeconds = tapSeconds;
            ExpectedSeconds = expectedSeconds;
            ErrorSeconds = errorSeconds;
            Miss = miss;
            Extra = extra;
        }
    }

    public sealed class RhythmMatch
    {
        /// <summary>
        /// Tolerance is this share of one beat, capped at MaxToleranceSeconds.
        /// </summary>
        public const double BeatFraction = 0.20;
        public const double MaxToleranceSeconds = 0.12;
        /// <summary>
        /// A tap closer than this to the previous kept tap is dropped as a double trigger.
        /// </summary>
        public const double DuplicateSeconds = 0.03;
        /// <summary>
        /// ClearsStage is true at or above this score.
        /// </summary>
        public const double StageClear = 0.90;

        public IReadOnlyList<RhythmTapResult> Results { get; }
        public int Expected { get; }
        public int Hits { get; }
        public int Misses { get; }
        public int Extras { get; }
        public double Score { get; }
        public string Quality { get; }
        public bool CreditsMastery { get; }
        public int TempoBpm { get; }
        public double ToleranceSeconds { get; }
        public bool ClearsStage => Score >= StageClear;

        public RhythmMatch(
            IReadOnlyList<RhythmTapResult> results,
            int expected,
            int hits,
            int misses,
            int extras,
            double score,
            string quality,
            bool creditsMastery,
            int tempoBpm,
            double toleranceSeconds)
        {
            Results = results;
            Expected = expected;
            Hits = hits;
            Misses = misses;
            Extras = extras;
            Score = score;
            Quality = quality;
            CreditsMastery = creditsMastery;
            TempoBpm = tempoBpm;
            ToleranceSeconds = toleranceSeconds;
        }

        /// <summary>
        /// Half-width of the hit window. A beat of 0.5 s gives 0.2 × 0.5 = 0.10 s; a beat of 1.0 s
        /// gives 0.20, which is capped to 0.12; NaN, zero or a negative beat gives 0.12.
        /// </summary>
        public static double Tolerance(double beatSeconds)
        {
            if (double.IsNaN(beatSeconds) || beatSeconds <= 0)
            {
                return MaxToleranceSeconds;
            }

            return Math.Min(BeatFraction * beatSeconds, MaxToleranceSeconds);
        }

        /// <summary>
        /// Returns sorted, finite taps. Spacing is measured to the last kept tap, so 1.00, 1.02,
        /// 1.04 keeps 1.00 and 1.04. Null input gives an empty list.
        /// </summary>
        public static List<double> Dedupe(IReadOnlyList<double> taps)
        {
            var kept = new List<double>();
            if (taps == null)
            {
                return kept;
            }

            foreach (var tap in taps.OrderBy(t => t))
            {
                if (double.IsNaN(tap) || double.IsInfinity(tap))
                {
                    continue;
                }

                if (kept.Count > 0 && tap - kept[kept.Count - 1] < DuplicateSeconds)
                {
                    continue;
                }

                kept.Add(tap);
            }

            return kept;
        }

        public static RhythmMatch Match(
            IReadOnlyList<double> expectedSeconds,
            IReadOnlyList<double> taps,
            double beatSeconds,
            bool creditsMastery,
            bool interrupted,
            int tempoBpm)
        {
            var tolerance = Tolerance(beatSeconds);
            var expected = (expectedSeconds ?? Array.Empty<double>()).OrderBy(t => t).ToList();
            var kept = Dedupe(taps ?? Array.Empty<double>());
            var results = new List<RhythmTapResult>();
            // Index of the first tap in kept not yet assigned. It only moves forward, so each tap
            // is used at most once.
            var consumed = 0;
            var hits = 0;

            for (var i = 0; i < expected.Count; i++)
            {
                var exp = expected[i];
                var next = i + 1 < expected.Count ? expected[i + 1] : double.PositiveInfinity;

                // Taps before this expected time's window are extras. A tap nearer the following
                // expected time stops the sweep and stays for that one.
                while (consumed < kept.Count && kept[consumed] < exp - tolerance)
                {
                    var tap = kept[consumed];
                    if (next < double.PositiveInfinity && Math.Abs(tap - next) + 1e-9 < Math.Abs(tap - exp))
                    {
                        break;
                    }

                    results.Add(new RhythmTapResult(-1, tap, exp, tap - exp, false, true));
                    consumed += 1;
                }

                // If no tap is left, or the next tap lies past the window, this onset is missed
                // and the tap stays unconsumed.
                if (consumed >= kept.Count || kept[consumed] > exp + tolerance)
                {
                    results.Add(new RhythmTapResult(i, double.NaN, exp, 0, true, false));
                    continue;
                }

                var candidate = kept[consumed];
                // A tap inside the window that is strictly nearer the following expected time goes
                // to that time, and this onset counts as missed. The 1e-9 keeps an exact tie with
                // the current onset.
                if (next < double.PositiveInfinity && Math.Abs(candidate - next) + 1e-9 < Math.Abs(candidate - exp))
                {
                    results.Add(new RhythmTapResult(i, double.NaN, exp, 0, true, false));
                    continue;
                }

                results.Add(new RhythmTapResult(i, candidate, exp, candidate - exp, false, false));
                hits += 1;
                consumed += 1;
            }

            // Taps left after the last expected time are extras, measured from that time, or from
            // 0 when nothing was expected.
            while (consumed < kept.Count)
            {
                var tap = kept[consumed++];
                var last = expected.Count == 0 ? 0 : expected[expected.Count - 1];
                results.Add(new RhythmTapResult(-1, tap, last, tap - last, false, true));
            }

            var misses = results.Count(r => r.Miss);
            var extras = results.Count(r => r.Extra);

            double penalty = 0;
            // Each hit costs its error as a share of the tolerance, at most 1; each miss or extra
            // costs a full 1.
            foreach (var item in results.Where(r => !r.Miss && !r.Extra))
            {
                var ratio = tolerance <= 0 ? 1.0 : Math.Abs(item.ErrorSeconds) / tolerance;
                penalty += Math.Min(1.0, ratio);
            }

            penalty += misses + extras;
            // Extras widen the denominator, so they lower the score. Example: 4 expected, 3 hits
            // each 0.05 s off with tolerance 0.10, and 1 miss give a penalty of 1.5 + 1 = 2.5 and
            // a score of 1 - 2.5/4 = 0.375.
            var denominator = Math.Max(1, expected.Count + extras);
            var score = 1.0 - (penalty / denominator);
            if (score < 0) score = 0;
            if (score > 1) score = 1;

            var quality = QualityFor(creditsMastery, interrupted, results);
            // Mastery credit needs both the caller's flag and an uninterrupted run.
            return new RhythmMatch(results, expected.Count, hits, misses, extras,
                score, quality, creditsMastery && !interrupted, tempoBpm, tolerance);
        }

        /// <summary>
        /// Returns the first label that applies, in this order. A run with both early and late hits
        /// reads "early", and a hit within 1 ms either side counts as clean.
        /// </summary>
        public static string QualityFor(
            bool creditsMastery, bool interrupted, IReadOnlyList<RhythmTapResult> results)
        {
            if (!creditsMastery)
            {
                return "practice_only";
            }

            if (interrupted)
            {
                return "interrupted";
            }

            if (results.Any(r => r.Miss))
            {
                return "miss";
            }

            if (results.Any(r => r.Extra))
            {
                return "extra";
            }

            if (results.Any(r => !r.Miss && !r.Extra && r.ErrorSeconds < -0.001))
            {
                return "early";
            }

            if (results.Any(r => !r.Miss && !r.Extra && r.ErrorSeconds > 0.001))
            {
                return "late";
            }

            return "clean";
        }

        public string DescribeLine(RhythmTapResult result)
        {
            if (result.Miss)
            {
                return "Missed";
            }

            if (result.Extra)
            {
                return "Extra " + Ms(result.ErrorSeconds);
            }

            var side = result.ErrorSeconds < 0 ? "early" : result.ErrorSeconds > 0 ? "late" : "on time";
            return Ms(result.ErrorSeconds) + " " + side;
        }

        private static string Ms(double seconds)
        {
            // Signed whole milliseconds: 0.0154 s becomes "+15 ms", -0.008 becomes "-8 ms", and
            // zero becomes "0 ms".
            return Math.Round(seconds * 1000).ToString("+0;-0;0", CultureInfo.InvariantCulture) + " ms";
        }
    }
}
