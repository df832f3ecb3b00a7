/*
 * Runs one rhythm round as a phase machine. Demonstrate moves to CountIn after playback, and
 * CountIn moves to Tap when the count-in ends or an early tap lands. Tap moves to Result when
 * Finish scores the taps. Interrupt and Restart both clear taps and the result and return to
 * CountIn, but only Restart clears the interrupted flag that makes Tap and Finish refuse input.
 * Beat, pulse and count-in lengths come from RhythmTrainingRound for this stage and tempo, and
 * ToResponse packages the onsets and recorded taps for submission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Seeds;

namespace Veldetro.Core.Grading.Exercises;

/// <summary>One rhythm training round: demonstration, count-in, taps and scoring.</summary>
public sealed class RhythmTrainingGame
{
    /// <summary>Window in which a mouse event after a touch counts as a duplicate.</summary>
    public const double PointerDuplicateSeconds = 0.7;

    public static string PianoPath(string stageId)
    {
        // Uses the first rhythm training song; First throws if that seed has no songs.
        var song = TuneLib.ExercisesSeed.RhythmTraining.Songs.First();
        return SongExercisesPage.ScoreLaunchPath(song, RhythmTrainingRound.StageScore(song, stageId));
    }

    public ExercisePreparation Preparation { get; }
    public IReadOnlyList<RhythmOnset> Onsets { get; }
    public int TempoBpm { get; }
    public bool TimingMeasured { get; }
    public RhythmPhase Phase { get; private set; } = RhythmPhase.Demonstrate;
    public bool Interrupted { get; private set; }
    public RhythmMatch Result { get; private set; }
    public DateTime StartedAt { get; }
    /// <summary>Last accepted pointer type, used to ignore a mouse duplicate after touch.</summary>
    public string LastPointerKind { get; private set; }
    public double LastPointerAt { get; private set; }
    public List<double> Taps { get; } = [];

    public RhythmTrainingGame(ExercisePreparation preparation, IReadOnlyList<RhythmOnset> onsets, bool timingMeasured)
    {
        Preparation = preparation;
        Onsets = onsets;
        // A prepared tempo of zero or less falls back to the default tempo.
        TempoBpm = preparation.TempoBpm > 0 ? preparation.TempoBpm : RhythmTrainingRound.DefaultTempo;
        TimingMeasured = timingMeasured;
        StartedAt = DateTime.UtcNow;
    }

    /// <summary>Prepared stage id, or the quarter-pulse stage when none was given.</summary>
    public string StageId => !string.IsNullOrWhiteSpace(Preparation.StageId)
        ? Preparation.StageId!
        : "quarter-pulses";

    public IReadOnlyList<double> DemonstrationTimes => Onsets.Select(o => o.Seconds).ToList();

    /// <summary>
    /// Pulse start times from zero: at 80 BPM a normal stage gives 0, 0.75, 1.5 and 2.25, while the
    /// compound stage gives 0 and 1.125.
    /// </summary>
    public IReadOnlyList<double> CountInTimes
    {
        get
        {
            var n = RhythmTrainingRound.CountInPulses(StageId);
            var pulse = RhythmTrainingRound.PulseSeconds(StageId, TempoBpm);
            var list = new List<double>(n);
            for (var i = 0; i < n; i++) list.Add(i * pulse);
            return list;
        }
    }

    /// <summary>
    /// At 80 BPM this is 4 × 0.75 = 3 seconds for a normal stage, and 2 × 1.125 = 2.25 seconds for
    /// the compound stage.
    /// </summary>
    public double CountInDuration => RhythmTrainingRound.CountInPulses(StageId) * RhythmTrainingRound.PulseSeconds(StageId, TempoBpm);

    public double PhraseSeconds
    {
        get
        {
            var last = 0d;
            foreach (var o in Onsets) if (o.Seconds > last) last = o.Seconds;
            // The phrase lasts at least one beat past the last onset and at least four count-ins;
            // at 80 BPM with a last onset at 10 seconds this gives max(10.75, 12) = 12.
            return Math.Max(last + RhythmTrainingRound.BeatSeconds(TempoBpm), 4 * CountInDuration);
        }
    }

    public string CountLabel(int pulseIndex)
    {
        var n = RhythmTrainingRound.CountInPulses(StageId);
        // Out-of-range pulse indexes get an empty label, so a caller can pass any index.
        if (pulseIndex < 0 || pulseIndex >= n) return "";
        return $"Count {pulseIndex + 1}";
    }

    /// <summary>Call after hear-it playback finishes; unlocks count-in.</summary>
    public void MarkDemonstrated()
    {
        if (Phase == RhythmPhase.Demonstrate) Phase = RhythmPhase.CountIn;
    }

    /// <summary>Ends the count-in and opens tapping.</summary>
    public void MarkCountInDone()
    {
        // An interrupted round stays in count-in until Restart clears the flag.
        if (Interrupted) return;
        if (Phase == RhythmPhase.CountIn) Phase = RhythmPhase.Tap;
    }

    /// <summary>Aborts the round, clearing taps and result, and returns to count-in.</summary>
    public void Interrupt()
    {
        Interrupted = true;
        Taps.Clear();
        Result = null;
        Phase = RhythmPhase.CountIn;
    }

    public void Restart()
    {
        Interrupted = false;
        Taps.Clear();
        Result = null;
        Phase = RhythmPhase.CountIn;
    }

    /// <summary>Ignores a mouse event that follows a touch within the duplicate window.</summary>
    public bool AcceptPointer(string pointerType, double performanceSeconds)
    {
        // A blank pointer type is treated as mouse.
        var type = string.IsNullOrWhiteSpace(pointerType) ? "mouse" : pointerType;
        // For example, a touch at 10.0 followed by a mouse event at 10.5 leaves a gap under 0.7,
        // so the mouse event is dropped and the touch stays recorded as the last pointer.
        if (type == "mouse" && LastPointerKind == "touch"
            && performanceSeconds - LastPointerAt < PointerDuplicateSeconds) return false;
        LastPointerKind = type;
        LastPointerAt = performanceSeconds;
        return true;
    }

    /// <summary>Space on focusable targets keeps native button behavior.</summary>
    public static bool AcceptsSpace(string tagName, bool contentEditable)
    {
        if (contentEditable) return false;
        if (string.IsNullOrWhiteSpace(tagName)) return true;
        var tag = tagName.ToUpperInvariant();
        return tag is not ("INPUT" or "TEXTAREA" or "SELECT" or "BUTTON" or "A");
    }

    public static bool IsKeyRepeat(bool repeat) => repeat;

    /// <returns>True when the tap was accepted.</returns>
    public bool Tap(double seconds)
    {
        if (double.IsNaN(seconds) || double.IsInfinity(seconds)) return false;
        // Taps more than 0.12 seconds before zero are rejected; slightly early taps inside that
        // margin pass.
        if (seconds < -0.12) return false;
        // During count-in, a tap near zero (within the match tolerance for one beat) opens tapping
        // itself, so that same tap is then recorded.
        if (Phase == RhythmPhase.CountIn && seconds <= RhythmMatch.Tolerance(RhythmTrainingRound.BeatSeconds(TempoBpm)))
            MarkCountInDone();
        if (Phase != RhythmPhase.Tap || Interrupted) return false;
        // A tap less than 0.03 seconds after the previous one is dropped, and no more than 128
        // taps are stored.
        if (Taps.Count > 0 && seconds - Taps[^1] < 0.03) return false;
        if (Taps.Count >= 128) return false;
        Taps.Add(seconds);
        return true;
    }

    public RhythmMatch Finish()
    {
        // Returns null outside the tap phase or after an interrupt, leaving Result unchanged.
        if (Phase != RhythmPhase.Tap || Interrupted) return null;
        Result = Score();
        Phase = RhythmPhase.Result;
        return Result;
    }

    public string SkillLine(RhythmMatch match)
    {
        // The success line needs both mastery credit and a stage clear.
        if (!match.CreditsMastery || !match.ClearsStage)
            return "No rhythm mastery for this take. " + TimingCalibration.Current.Describe();
        return $"Stage clear at {TempoBpm} BPM. Rhythm skill uses the same song row as calibrated piano play.";
    }

    /// <summary>
    /// Compares expected onset times with the raw tap times, passing the beat length at this tempo
    /// along with the measured and interrupted flags.
    /// </summary>
    public RhythmMatch Score() => RhythmMatch.Match(
        Onsets.Select(o => o.Seconds).ToList(),
        Taps,
        RhythmTrainingRound.BeatSeconds(TempoBpm),
        TimingMeasured,
        Interrupted,
        TempoBpm);

    /// <summary>Wall-clock active seconds for the round UI and attempt.</summary>
    public double ActiveSeconds() => Math.Max(0.001, (DateTime.UtcNow - StartedAt).TotalSeconds);

    /// <summary>Builds the attempt response for this round.</summary>
    public ExerciseResponse ToResponse(string clientAttemptId)
    {
        // One placeholder answer per onset id, in onset order; the actual timing travels in Taps.
        var answers = new List<ExerciseAnswer>(Onsets.Count);
        foreach (var onset in Onsets)
            answers.Add(new ExerciseAnswer
            {
                TargetId = onset.Id,
                // Rhythm taps are timing samples, not typed spelling answers.
                FirstSpelling = "",
                FirstAnswerAtSeconds = 0,
            });
        return new ExerciseResponse
        {
            Kind = Preparation.Kind == 0 ? ExerciseKind.RhythmTraining : Preparation.Kind,
            ClientAttemptId = clientAttemptId,
            ActiveSeconds = ActiveSeconds(),
            Answers = answers,
            Taps = [.. Taps],
            TimingMeasured = TimingMeasured,
            Interrupted = Interrupted,
        };
    }
}
