/*
 * Holds the user's metronome settings and the arithmetic that turns them into clicks, count-ins,
 * tempo-trainer steps and click intervals. Settings are clamped by Normalized, which changes the
 * instance it is called on; Build and SecondsPerTick call it on the settings passed in, so those
 * callers see their own object adjusted. Build lays out one bar of ticks and Pack encodes them as
 * small integers for the player. AbsoluteTick and DueAbsoluteTicks map song time to click indices,
 * MetronomeCountIn sizes the count-off, and MetronomeTrainer reads graded bars to decide whether
 * to raise the speed.
 */
using System;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Sounds.Metronome
{
    /// <summary>
    /// User settings and receipt for the metronome feel: clamped settings plus the analytics/receipt surface.
    /// </summary>
    public sealed class MetronomeSettings
    {
        public const int MinBpm = 20;
        public const int MaxBpm = 300;

        public int Bpm { get; set; } = 100;
        public int Numerator { get; set; } = 4;
        public int Denominator { get; set; } = 4;
        public MetronomeSubdivision Subdivision { get; set; }
        /// <summary>
        /// Build uses this only when its length equals Numerator; otherwise DefaultAccents takes
        /// its place. Normalized never checks or trims it.
        /// </summary>
        public int[] AccentPattern { get; set; }
        public int CountInBars { get; set; } = 1;
        public double Volume { get; set; } = 1d;
        public bool Enabled { get; set; } = true;
        public bool TrainerEnabled { get; set; }
        public int TrainerStep { get; set; } = 5;
        public int TrainerBars { get; set; } = 4;

        /// <summary>
        /// Mute audio when waiting for the player (Wait for me).
        /// </summary>
        public bool IsAudible(bool waitForMe) => !waitForMe && Enabled && Volume > 0;

        /// <summary>
        /// Clamps in place and returns the same instance so calls can be chained. For example, Bpm
        /// 350 becomes 300, Numerator 0 becomes 1, Denominator -2 becomes 4, and Volume 1.5 becomes
        /// 1. Subdivision and AccentPattern are left untouched, and Denominator has no upper bound.
        /// </summary>
        public MetronomeSettings Normalized()
        {
            Bpm = Math.Clamp(Bpm, MinBpm, MaxBpm);
            Numerator = Math.Clamp(Numerator, 1, 12);
            Denominator = Denominator <= 0 ? 4 : Denominator;
            // Count-in bars share MetronomeCountIn's 0 to 2 range, so both places use the same
            // limit.
            CountInBars = MetronomeCountIn.Bars(CountInBars);
            Volume = Math.Clamp(Volume, 0, 1);
            TrainerStep = Math.Max(1, TrainerStep);
            TrainerBars = Math.Clamp(TrainerBars, 1, 32);
            return this;
        }

        /// <summary>
        /// The accent array is cloned, so later edits to the copy's pattern do not reach this
        /// instance. The copy is normalized before it is returned.
        /// </summary>
        public MetronomeSettings Copy() => new MetronomeSettings()
        {
            Bpm = Bpm,
            Numerator = Numerator,
            Denominator = Denominator,
            Subdivision = Subdivision,
            AccentPattern = AccentPattern == null ? null : (int[])AccentPattern.Clone(),
            CountInBars = CountInBars,
            Volume = Volume,
            Enabled = Enabled,
            TrainerEnabled = TrainerEnabled,
            TrainerStep = TrainerStep,
            TrainerBars = TrainerBars
        }.Normalized();

        /// <summary>
        /// Seed the feel from a loaded score tempo: notes-per-bar and BPM. Subdivision and accent remain
        /// user-controlled.
        /// </summary>
        public MetronomeSettings ForScore(ScoreTempo tempo)
        {
            // Works on a copy, so the caller's settings keep their own meter and tempo.
            var settings = Copy();
            settings.Numerator = Math.Clamp((int)tempo.TimeSignature.Numerator, 1, 12);
            settings.Denominator = tempo.TimeSignature.Denominator > 0 ? tempo.TimeSignature.Denominator : 4;
            // Math.Round uses banker's rounding by default, so 120.5 becomes 120 before the clamp
            // to 20 to 300.
            settings.Bpm = (int)Math.Clamp(Math.Round(tempo.Bpm), MinBpm, MaxBpm);
            return settings.Normalized();
        }

        public void EmitChange()
        {
            // The subdivision goes out in snake_case, the same form ChangeReceipt uses. Trainer
            // step and bar count are not part of the event.
            TuneAnalytics.Emit("metronome_change", new MetronomeParams
            {
                Enabled = Enabled,
                Bpm = Bpm,
                Subdivision = StringUtils.ToSnakeCase(Subdivision.ToString(), true, '_'),
                Trainer = TrainerEnabled
            });
        }

        /// <summary>
        /// One ordered line describing the current settings, so the setting is verifiable.
        /// </summary>
        public string ChangeReceipt()
        {
            // The fields always come in the same order, so log lines can be matched by text.
            return $"[METRONOME] {"metronome_change"} " +
                   $"enabled={(Enabled ? "true" : "false")} " +
                   $"bpm={Bpm} " +
                   $"subdivision={StringUtils.ToSnakeCase(Subdivision.ToString(), true, '_')} " +
                   $"trainer={(TrainerEnabled ? "true" : "false")} " +
                   $"trainer-step={TrainerStep} trainer-bars={TrainerBars}";
        }
    }

    public readonly struct MetronomeTick
    {
        public MetronomeTick(int beat, int subdivision, int accent)
        {
            Beat = beat;
            Subdivision = subdivision;
            Accent = accent;
        }

        /// <summary>1-based beat position within the measure.</summary>
        public int Beat { get; }

        /// <summary>0 for the beat; 1+ for inserted subdivision clicks.</summary>
        public int Subdivision { get; }

        /// <summary>0 off, 1 accent, 2 downbeat.</summary>
        public int Accent { get; }
    }

    /// <summary>
    /// Pure metronome math shared by count-in construction and clock scheduling.
    /// </summary>
    public static class MetronomePattern
    {
        /// <summary>
        /// This is the number of clicks per beat. Any value not listed, such as the default
        /// quarter-note setting, gives 1.
        /// </summary>
        public static int Parts(MetronomeSubdivision subdivision)
        {
            return subdivision switch
            {
                MetronomeSubdivision.Eighths => 2,
                MetronomeSubdivision.Triplets => 3,
                MetronomeSubdivision.Sixteenths => 4,
                _ => 1
            };
        }

        /// <summary>
        /// Time-signature-aware accents: downbeat 2, secondary accent 1. Compound x/8 meters accent every third
        /// beat; four-four also accents beat 3; everything else accents only the downbeat.
        /// </summary>
        public static int[] DefaultAccents(int numerator, int denominator)
        {
            // A numerator of 0 or less still yields a one-slot array, so index 0 is always valid.
            // Examples: 6/8 gives [2,0,0,1,0,0]; 4/4 gives [2,0,1,0]; 3/4 gives [2,0,0].
            numerator = Math.Max(1, numerator);
            var accents = new int[numerator];
            accents[0] = 2;
            if (denominator == 8 && numerator % 3 == 0)
            {
                for (var index = 3; index < numerator; index += 3)
                    accents[index] = 1;
            }
            else if (numerator == 4 && numerator > 2)
            {
                accents[2] = 1;
            }

            return accents;
        }

        /// <summary>
        /// The full click cycle for one bar: downbeat then inserted subdivision slots, each tagged beat-or-part.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<MetronomeTick> Build(MetronomeSettings settings)
        {
            // This normalizes the caller's settings in place before reading them.
            settings.Normalized();
            var numerator = settings.Numerator;
            var parts = Parts(settings.Subdivision);
            var accents = settings.AccentPattern != null && settings.AccentPattern.Length == numerator
                ? settings.AccentPattern
                : DefaultAccents(numerator, settings.Denominator);

            var ticks = new System.Collections.Generic.List<MetronomeTick>(numerator * parts);
            for (var beat = 0; beat < numerator; beat++)
            {
                // Accent values are clamped to 0 to 2, so a custom pattern cannot produce codes
                // outside the packed scheme.
                var accent = Math.Clamp(beat < accents.Length ? accents[beat] : 0, 0, 2);
                for (var part = 0; part < parts; part++)
                    ticks.Add(new MetronomeTick(beat + 1, part, part == 0 ? accent : 0));
            }

            return ticks;
        }

        /// <summary>
        /// Packed click patterns for the player: 0 off, 1 accent, 2 downbeat, and 4 off, 5 accent, 6 downbeat
        /// for inserted subdivision slots.
        /// </summary>
        public static int[] Pack(MetronomeSettings settings)
        {
            return Build(settings).Select(PackClick).ToArray();
        }

        public static int PackClick(MetronomeTick tick)
        {
            // Build gives subdivision ticks accent 0, so Pack yields 0 to 2 on beats and 4 on
            // subdivision slots. The 3/4 eighths bar packs to [2,4,0,4,0,4].
            return tick.Subdivision <= 0 ? tick.Accent : 4 + tick.Accent;
        }

        /// <summary>Song-time to metronome click index.</summary>
        public static int AbsoluteTick(long deltaDivisions, long singleBeatDivisions, int parts)
        {
            // A non-positive beat length or fewer than one part would make the division
            // meaningless, so these map to tick 0. Negative song time is treated as time 0.
            if (singleBeatDivisions <= 0 || parts < 1)
                return 0;
            if (deltaDivisions < 0)
                deltaDivisions = 0;

            var beat = deltaDivisions / singleBeatDivisions;
            var within = deltaDivisions % singleBeatDivisions;
            // The slot is the fraction of the beat scaled by parts, capped at parts - 1. With 480
            // divisions per beat and 2 parts, a delta of 1250 gives beat 2, within 290, slot
            // 580/480 = 1, tick 5. A delta of 1000 gives tick 4.
            var slot = (int)Math.Min(parts - 1, within * parts / singleBeatDivisions);
            var tick = beat * parts + slot;
            return tick > int.MaxValue ? int.MaxValue : (int)tick;
        }

        /// <summary>Count-in log line.</summary>
        public static string CountInReceipt(
            int bars,
            System.Collections.Generic.IReadOnlyCollection<int> packedClicks,
            MetronomeSubdivision subdivision)
        {
            // Packed values of 4 and above are subdivision slots; everything else counts as a beat
            // click.
            var subdivisions = packedClicks.Count(p => p >= 4);
            var joined = packedClicks.Count == 0
                ? "none"
                : string.Join(",", packedClicks);
            return $"[METRONOME] count-in {bars} bar(s): {packedClicks.Count - subdivisions} beat and " +
                   $"{subdivisions} subdivision clicks ({subdivision}) events {joined}";
        }

        public static int CountInTickCount(long countInBeats, long singleBeatDivisions, int parts)
        {
            if (singleBeatDivisions <= 0 || parts < 1 || countInBeats <= 0)
                return 0;
            // Divides before multiplying, so whole beats are counted and any remainder is dropped.
            // For example, 1920 divisions at 480 per beat with 2 parts gives 8 ticks.
            var tickCount = countInBeats / singleBeatDivisions * parts;
            return tickCount > int.MaxValue ? int.MaxValue : (int)tickCount;
        }

        /// <summary>
        /// Absolute click indices that become due when song time advances to <paramref name="currentAbsolute"/>,
        /// at most one bar's worth.
        /// </summary>
        public static System.Collections.Generic.List<int> DueAbsoluteTicks(
            int ticksPerBar,
            int lastAbsolute,
            int currentAbsolute)
        {
            var due = new System.Collections.Generic.List<int>();
            if (ticksPerBar <= 0 || currentAbsolute < 0)
                return due;

            // A negative lastAbsolute means nothing has been played yet, so the range starts at
            // tick 0. Otherwise it resumes one past the last played tick.
            var first = lastAbsolute < 0 ? 0 : lastAbsolute + 1;
            if (currentAbsolute < first)
                return due;

            var span = currentAbsolute - first + 1;
            // A long jump is cut to the most recent bar. With ticksPerBar 8, last 3 and current
            // 20, the range 4 to 20 becomes 13 to 20. When current is at or before last, the
            // result is empty.
            if (span > ticksPerBar)
                first = currentAbsolute - ticksPerBar + 1;

            for (var index = first; index <= currentAbsolute; index++)
                due.Add(index);
            return due;
        }
    }

    /// <summary>
    /// Count-off policy; Wait for me elides it.
    /// </summary>
    public static class MetronomeCountIn
    {
        public static int Bars(int requested) => Math.Clamp(requested, 0, 2);

        public static long Beats(int bars, bool waitForMe, long measureBeatDuration)
        {
            // The bar count is clamped to 0 to 2 before multiplying. Wait for me always gives no
            // count-in.
            return waitForMe ? 0 : Bars(bars) * measureBeatDuration;
        }
    }

    /// <summary>One bar's outcome, flattened for the trainer's clean-run rule.</summary>
    public readonly struct BarScore
    {
        public BarScore(long measureIndex, bool complete, uint notesHit, uint noteCount, uint notesExtra, short score)
        {
            MeasureIndex = measureIndex;
            Complete = complete;
            NotesHit = notesHit;
            NoteCount = noteCount;
            NotesExtra = notesExtra;
            Score = score;
        }

        public long MeasureIndex { get; }
        public bool Complete { get; }
        public uint NotesHit { get; }
        public uint NoteCount { get; }
        public uint NotesExtra { get; }
        public short Score { get; }
    }

    /// <summary>
    /// Tempo trainer: advance the speed by a configurable step once enough bars in a row are clean.
    /// </summary>
    public static class MetronomeTrainer
    {
        public static int? NextSpeed(int speed, MetronomeSettings settings, bool cleanRun)
        {
            // Returns null, meaning no change, when the trainer is off, the speed is not positive,
            // or there was no clean run.
            if (!settings.TrainerEnabled || speed <= 0 || !cleanRun)
                return null;
            // A step below 1 still advances by 1, and the result never goes above 100. For
            // example, speed 97 with step 5 gives 100.
            return Math.Min(100, speed + Math.Max(1, settings.TrainerStep));
        }

        /// <summary>One greppable line per boundary, so the trainer's decision is diagnosable.</summary>
        public static string Receipt(bool cleanRun, int bars, int speed, int next)
        {
            return $"[METRONOME] trainer {(cleanRun ? "clean run" : "no clean run")} of {bars} bar(s) " +
                   $"at speed {speed}: next attempt speed {next}";
        }

        /// <summary>Whether the attempt holds <paramref name="needed"/> clean bars in a row.</summary>
        public static bool HasCleanRun(Grading.Graded.GradedAttempt attempt, int needed)
        {
            // Measures from every staff are flattened into one sequence. The overload below groups
            // them back by measure index.
            return HasCleanRun(
                attempt.Staves.SelectMany(s => s.GradedMeasures)
                    .Select(m => new BarScore(m.MeasureIndex, m.IsComplete, m.NotesHit, m.NoteCount, m.NotesExtra, m.Score)),
                needed);
        }

        public static bool HasCleanRun(System.Collections.Generic.IEnumerable<BarScore> bars, int needed)
        {
            // The run counts measures in ascending index order. A measure counts as clean only if
            // its bars on every staff are clean, and any other measure resets the run to 0. The
            // pass mark is the level-up score converted with Bips.FromFraction.
            needed = Math.Max(1, needed);
            var run = 0;
            var pass = Bips.FromFraction(Skills.Levels.UserSkillSong.LevelUpScore);
            foreach (var group in bars.GroupBy(b => b.MeasureIndex).OrderBy(g => g.Key))
            {
                run = group.All(bar => IsClean(bar, pass)) ? run + 1 : 0;
                if (run >= needed)
                    return true;
            }
            return false;
        }

        private static bool IsClean(BarScore bar, short pass)
        {
            // An incomplete bar or any extra note fails at once. A bar with no notes is clean only
            // if nothing was hit. Otherwise every note must be hit and the score must reach the
            // pass mark.
            if (!bar.Complete || bar.NotesExtra > 0)
                return false;
            if (bar.NoteCount == 0)
                return bar.NotesHit == 0;
            return bar.NotesHit >= bar.NoteCount && bar.Score >= pass;
        }
    }

    /// <summary>
    /// Song-time click scheduling math.
    /// </summary>
    public static class MetronomeClock
    {
        public static double SecondsPerTick(MetronomeSettings settings)
        {
            settings.Normalized();
            // Normalizing first keeps Bpm at least 20, so the division cannot be by zero. Example:
            // 120 bpm in eighths gives 60 / 120 / 2 = 0.25 seconds per click.
            return 60d / settings.Bpm / MetronomePattern.Parts(settings.Subdivision);
        }
    }
}
