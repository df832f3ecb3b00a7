/*
 * Holds the stage and tempo rules for rhythm training. These cover parsing a packed
 * stage-and-tempo string, picking the seeded score for a stage, and deriving beat, pulse and
 * count-in lengths. Select cuts a phrase of up to four measures from a part's onsets and rebases
 * the times so the first measure starts at zero. Resolve rebuilds a phrase from stored onset ids
 * in a pool.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Exercises;

public static class RhythmTrainingRound
{
    public const int BarsPerPhrase = 4;
    /// <summary>
    /// Only these tempos survive ParseStage; any other tempo falls back to DefaultTempo.
    /// </summary>
    public static readonly int[] Tempos = [60, 80, 100];
    public const int DefaultTempo = 80;

    public static ScoreStub StageScore(SongStub song, string stageId)
    {
        // Scores are subtitled with the stage title followed by a version suffix.
        var title = RhythmTrainingSeed.TitleFor(stageId ?? "quarter-pulses");
        // Throws if no score subtitle begins with the stage title followed by " v".
        return song.Scores.First(s => s.Subtitle != null
            && s.Subtitle.StartsWith(title + " v", StringComparison.Ordinal));
    }

    /// <summary>Split <c>quarter-pulses|80</c> into stage + tempo; defaults when absent.</summary>
    public static (string StageId, int TempoBpm) ParseStage(string packed)
    {
        // For example, "quarter-pulses|80" gives (quarter-pulses, 80), while "quarter-pulses|90"
        // gives tempo 80 because 90 is not allowed. Text with no bar is taken whole as the stage
        // id at tempo 80.
        var raw = string.IsNullOrWhiteSpace(packed) ? "" : packed.Trim();
        var stage = raw;
        var tempo = DefaultTempo;
        var bar = raw.IndexOf('|');
        if (bar >= 0)
        {
            stage = raw[..bar];
            if (!int.TryParse(raw[(bar + 1)..], NumberStyles.Integer, CultureInfo.InvariantCulture, out tempo))
                tempo = DefaultTempo;
        }

        if (string.IsNullOrWhiteSpace(stage)) stage = "quarter-pulses";
        // Unknown stage ids fall back to the quarter-pulse stage.
        if (Array.IndexOf(RhythmTrainingSeed.StageIds, stage) < 0) stage = "quarter-pulses";
        if (Array.IndexOf(Tempos, tempo) < 0) tempo = DefaultTempo;
        return (stage, tempo);
    }

    /// <summary>Seeded window of up to four measures, rebased to the start of its first measure.</summary>
    public static List<RhythmOnset> Select(ScorePart part, int seed, int tempoBpm)
    {
        var bpm = tempoBpm > 0 ? tempoBpm : DefaultTempo;
        var groups = RhythmOnsets.Collect(part, bpm)
            .GroupBy(o => o.MeasureIndex).OrderBy(g => g.Key).ToList();
        if (groups.Count == 0) throw new ArgumentException("Rhythm stage has no onsets");
        // This counts the possible start measures. With 6 measures there are 3 starts (0, 1, 2);
        // with 2 measures the floor of 1 keeps the start at 0 and takes both.
        var last = Math.Max(1, groups.Count - BarsPerPhrase + 1);
        // Widening to long before Abs avoids overflow when seed is int.MinValue.
        var start = (int)(Math.Abs((long)seed) % last);
        var chosen = groups.Skip(start).Take(Math.Min(BarsPerPhrase, groups.Count)).SelectMany(g => g).ToList();
        if (chosen.Count > 20) throw new ArgumentException(
            $"Rhythm phrase has more than {20} onsets");
        // Rebase so the phrase starts at the first chosen measure.
        var anchor = part.PrimaryStaff.Measures.First(m =>
            m.BeatNumber <= chosen[0].Beat && m.BeatNumber + m.TimeSignature.GetMeasureBeatDuration(128) > chosen[0].Beat);
        // The anchor time is scaled by 120/bpm (a factor of 1.5 at 80 BPM) and subtracted from
        // every onset, so the phrase starts at its first measure.
        var origin = (double)BeatToTime.GetTimeOfBeatNumber(part, anchor.BeatNumber) * (120.0 / bpm);
        return chosen.Select(o => new RhythmOnset(o.Id, o.StaffId, o.Beat, o.Seconds - origin,
            o.MeasureIndex, o.Numerator, o.Denominator, o.LocalBeat, o.MeasureBeats, o.MarkId)).ToList();
    }

    /// <summary>Resolves prepared target ids against the stage pool, keeping their order.</summary>
    public static List<RhythmOnset> Resolve(IReadOnlyList<RhythmOnset> pool,
        IReadOnlyList<string> targetIds)
    {
        // Throws on duplicate ids in the pool, and on any target id missing from it; repeated
        // target ids yield repeated onsets.
        var byId = pool.ToDictionary(o => o.Id, o => o);
        var chosen = new List<RhythmOnset>(targetIds.Count);
        foreach (var id in targetIds)
        {
            if (!byId.TryGetValue(id, out var onset))
                throw new ArgumentException("Prepared rhythm target was not in the stage");
            chosen.Add(onset);
        }

        return chosen;
    }

    public static double BeatSeconds(int tempoBpm)
    {
        var bpm = tempoBpm > 0 ? tempoBpm : DefaultTempo;
        // At 80 BPM a beat is 0.75 seconds.
        return 60.0 / bpm;
    }

    public static bool IsCompound(string stageId) => stageId == "compound-pulses";

    /// <summary>Four count-in pulses, two for the compound stage.</summary>
    public static int CountInPulses(string stageId) => IsCompound(stageId) ? 2 : 4;

    public static double PulseSeconds(string stageId, int tempoBpm)
    {
        var beat = BeatSeconds(tempoBpm);
        // Compound pulses last a beat and a half, which is 1.125 seconds at 80 BPM.
        return IsCompound(stageId) ? beat * 1.5 : beat;
    }

    /// <summary>Local pulse identity for one measure (signature + onset cells).</summary>
    public static string PatternId(IReadOnlyList<RhythmOnset> measureOnsets)
    {
        // Signature and measure length are taken from the first onset only.
        if (measureOnsets == null || measureOnsets.Count == 0) return "";
        var first = measureOnsets[0];
        return RhythmPattern.Identity(first.Numerator, first.Denominator,
            measureOnsets.Select(o => o.LocalBeat), first.MeasureBeats);
    }
}
