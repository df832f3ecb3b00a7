/*
 * A tempo change that converts between beat counts, in Divisions per quarter note, and time in
 * seconds. Quarter notes per minute is Bpm times Qpb; each conversion divides 60 by that rate
 * (held at no less than 1) to get seconds per quarter note, then scales by beats over Divisions.
 * Ts is a stored start time, and Te adds the duration of this change's own beat range.
 * TimeSignature and Swing are unmapped views over TimeSig and SwingDelay, cached on first read.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using TimeSignature = Veldetro.Core.Songs.Scores.Signatures.TimeSignature;

namespace Veldetro.Core.Songs.Scores.Changes
{
    public class ScoreTempo : ScorePartChange
    {
        public const ushort DefaultBpm = 120;
        public const long DefaultDivisions = 128;

        [DefaultValue(DefaultBpm)]
        public double Bpm { get; set; } = DefaultBpm;

        public double Qpb { get; set; } = 1d;

        [DefaultValue(DefaultDivisions)]
        public long Divisions { get; set; } = DefaultDivisions;

        public uint TimeSig { get; set; } = new TimeSignature().Numeric;

        /// <summary>
        /// For example, Bpm 120 with Qpb 1.5 gives 180 quarter notes per minute.
        /// </summary>
        public double QuarterNotesPerMinute => Bpm * Qpb;

        public double Dpm => QuarterNotesPerMinute * Divisions;

        private static readonly decimal SecPerMin = 60m;
        /// <summary>
        /// Math.Max(1, ...) prevents division by zero; any rate below 1 is treated as 1.
        /// </summary>
        public decimal TimePerQuarterNote => SecPerMin / (decimal) Math.Max(1, QuarterNotesPerMinute);
        public decimal TimePerBeat => SecPerMin / (decimal) Math.Max(1, Bpm);

        public decimal Ts { get; set; }
        /// <summary>
        /// Duration in seconds of this change's own beat range, using the same conversion.
        /// </summary>
        public decimal Td => GetTimeDuration(this.GetBeatRange().Range, QuarterNotesPerMinute, Divisions);
        public decimal Te => Ts + Td;

        public long MeasureBeatDuration => TimeSignature.GetMeasureBeatDuration(Divisions);
        public long SingleBeatDuration => TimeSignature.GetSingleBeatDuration(Divisions);
        public decimal MeasureTimeDuration => GetTimeDuration(MeasureBeatDuration);

        public decimal GetTimeDuration(long dur) => GetTimeDuration(dur, QuarterNotesPerMinute, Divisions);

        public long GetBeatNumber(decimal time) => GetBeatNumber(time, QuarterNotesPerMinute, Divisions);

        public static long GetBeatNumber(decimal time, double quarterNotesPerMinute, long divisions)
        {
            // Inverse of GetTimeDuration, floored to a whole beat. At 120 quarter notes per minute
            // and 128 divisions, 1.3 s gives 1.3 / 0.5 * 128 = 332.8, so 332.
            return (long)Math.Floor(time / GetQnpmFraction(quarterNotesPerMinute) * divisions);
        }

        private static decimal GetQnpmFraction(double quarterNotesPerMinute)
        {
            return 60m / (decimal) Math.Max(1, quarterNotesPerMinute);
        }

        private static decimal GetTimeDuration(long beats, double quarterNotesPerMinute, long divisions)
        {
            // At 120 quarter notes per minute and 128 divisions, 256 beats is 0.5 * 256 / 128 = 1
            // s. A Divisions of zero throws DivideByZeroException from the decimal division.
            return GetQnpmFraction(quarterNotesPerMinute) * beats / divisions;
        }

        [NotMapped]
        public TimeSignature TimeSignature
        {
            get => _timeSignature ??= TimeSignature.FromNumber(TimeSig);
            set
            {
                TimeSig = value.Numeric;
                _timeSignature = value;
            }
        }

        public long SwingDelay { get; set; }
        [OutputIgnore][NotMapped]
        public Swing Swing
        {
            // Built from the time signature, delay and divisions on first read. The setter stores
            // the new swing and its Delay together.
            get => _swing ??= Swing.FromDelay(TimeSignature, SwingDelay, Divisions);
            set
            {
                _swing = value;
                SwingDelay = value.Delay;
            }
        }

        public bool IsSameBpm(ScoreTempo other)
        {
            // A difference below double.Epsilon is met only by exactly equal values, and NaN never
            // matches. Divisions and time signature are not compared.
            return other != null && Math.Abs(other.Bpm - Bpm) < double.Epsilon && Math.Abs(other.Qpb - Qpb) < double.Epsilon;
        }

        private TimeSignature _timeSignature;
        private Swing _swing;

        public override string ToString()
        {
            // The swing percent is added only when SwingDelay is non-zero; otherwise Swing is
            // never read here.
            return $"<Tempo {this.GetBeatRange()} {Bpm}bpm @{Qpb}qpb {Divisions}divs time={TimeSignature} {(SwingDelay == 0 ? "" : Swing.Percent.ToString() + "%")} >";
        }

        public static double BpmFromMicrosecondsPerQuarterNote(decimal ms)
        {
            // For example, 500000 gives 60000000 / 500000 = 120. Zero throws from the decimal
            // division.
            return (double)(new decimal(60000000) / ms);
        }
    }
}
