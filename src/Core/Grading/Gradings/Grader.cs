/*
 * Runs a grading session over one score part, attempt by attempt, and keeps the notation and the
 * on-screen key guide in step with play. GradeSession loops over attempts: StartAttempt builds a
 * GradedAttempt and its ScoreEngraver, offsets the recording stream's clock and starts recording,
 * then the loop waits for the _isComplete or _isEnded flag. Stream press and release events go
 * through UpdateGrade into the current attempt and queue beat ranges for redrawing. A per-frame
 * UpdateLoop advances the beat clock, publishes the guide, checks completion and engraves either a
 * queued range or the next look-ahead chunk. A finished attempt may start a drill-down, resume, or
 * be submitted to the server before the trainer supplies the next options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Recording;
using Veldetro.Core.Recording.KeyLights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

public class Grader : LogicBase, IActivate
{
    /// <summary>
    /// Called once in each StartAttempt with the session; the callback it returns classifies the
    /// CTA outcome when that attempt is submitted. When it is null, EmitAttemptCompleteAsync falls
    /// back to the analytics owner.
    /// </summary>
    private readonly Func<UserScoreSession, Func<GradedAttempt, ZTask<string>>> _captureCtaOutcome;
    /// <summary>
    /// Set in StartAttempt, then taken and cleared at the top of SubmitAttempt, so each callback
    /// serves one submission.
    /// </summary>
    private Func<GradedAttempt, ZTask<string>> _attemptCtaOutcome;
    private readonly IGradedEngraver _engraving;
    private readonly IRecordingStream _stream;
    /// <summary>
    /// Chosen per attempt in StartAttempt and cleared by a pause; SubmitAttempt credits the timing
    /// as measured only if this still matches the current calibration.
    /// </summary>
    private TimingCalibration _attemptCalibration;
    /// <summary>
    /// Snapshot of the calibration's median offset at attempt start. It is used to shift note times
    /// and compared at submit to detect a change mid-attempt.
    /// </summary>
    private double _attemptCalibrationOffset;
    /// <summary>
    /// First beat that EngraveBeats has not drawn yet; each look-ahead chunk advances it by
    /// MaxBeatsPerDraw.
    /// </summary>
    private long _drawAt;
    /// <summary>
    /// Set by EndGoalNow; together with _isEnded it releases the wait in GradeSession.
    /// </summary>
    private bool _isComplete;
    /// <summary>
    /// Set only by EndSessionNow. It stops the GradeSession loop, empties the key guide, and makes
    /// StartAttempt bail out after its beginning hook.
    /// </summary>
    private bool _isEnded;
    /// <summary>
    /// Backing flag for IsPaused. CaptureNotePresses also writes it directly while a hook runs,
    /// bypassing ApplyPause.
    /// </summary>
    private bool _isPaused;
    /// <summary>
    /// Carries the session's attempt count between attempts; pushed into the session before
    /// CreateAttempt and read back after it.
    /// </summary>
    private int _attemptCount;
    /// <summary>
    /// Becomes true when the display changes during the current attempt, so analytics report
    /// "mixed" instead of a single display.
    /// </summary>
    private bool _attemptDisplayMixed;
    /// <summary>
    /// Epoch stamped on every guide of the current attempt; StartAttempt draws a fresh one each
    /// time.
    /// </summary>
    private long _guideEpoch;
    /// <summary>
    /// Raw stream time at the previous UpdateLoop call; the difference is fed to the last grade's
    /// hint as elapsed time.
    /// </summary>
    private decimal _lastTime;
    /// <summary>
    /// Number of consecutive completion checks on a complete attempt with keys still held before
    /// the warning is logged once.
    /// </summary>
    private const int HeldCompletionChecksBeforeReport = 30;
    private int _heldCompletionChecks;

    /// <summary>
    /// Note handlers grade only while this is true, so presses made while paused, between attempts
    /// or during the beginning hook are not graded.
    /// </summary>
    public bool IsActive => !IsPaused && CurrentAttempt != null && _stream?.IsActive == true;

    /// <summary>
    /// Read from the trainer's user state each time; the constructor's session argument only seeds
    /// the attempt count.
    /// </summary>
    public UserScoreSession Session => Trainer.UserState.ScoreSession;
    public GradedAttempt CurrentAttempt { get; private set; }
    public GradedAttempt LastAttempt { get; private set; }
    /// <summary>
    /// Every attempt created is kept here, including one abandoned because the session ended during
    /// its beginning hook.
    /// </summary>
    public List<GradedAttempt> Attempts { get; } = new();

    /// <summary>
    /// From where this score was opened — recorded on the attempt's
    /// content_open event. Left null, the grader reports "browse".
    /// </summary>
    public string ContentOpenSource { get; set; }

    /// <summary>
    /// Frames per second implied by the last graded note's processing time, e.g. 10 on the stream
    /// clock gives 100.
    /// </summary>
    public float Fps { get; private set; }
    /// <summary>
    /// Beat ranges touched by grades and waiting to be redrawn; EngraveBeats drains one per call
    /// before drawing ahead.
    /// </summary>
    private readonly Queue<BeatRange> _drawQueue = new();
    /// <summary>
    /// Set by CreateEngraver: false when the viewer supplies no play layout, and then EngraveRange
    /// draws nothing.
    /// </summary>
    public bool DrawsNotation { get; private set; } = true;
    /// <summary>
    /// Last published guide; it is replaced, and OnGuideChanged raised, only when a new guide is
    /// not SameAs this one.
    /// </summary>
    public KeyGuide Guide { get; private set; } = KeyGuide.Empty(0);
    public event Action<KeyGuide> OnGuideChanged;
    public IPlayableTrainer Trainer { get; }
    public Score Score => ScorePart.Score;
    public ScorePart ScorePart => Trainer.ScorePart;
    internal ScoreEngraver Engraver { get; set; }
    /// <summary>
    /// The display the user currently has chosen, normalized; it becomes the attempt's display at
    /// the next StartAttempt.
    /// </summary>
    private EngravingVisualization _display = EngravingVisualization.InfiniteScroll;
    private EngravingVisualization _attemptDisplay = EngravingVisualization.InfiniteScroll;
    /// <summary>
    /// Display slug per attempt Id, recorded in EndAttemptNow and removed by SubmitAttempt once it
    /// has been read.
    /// </summary>
    private readonly Dictionary<string, string> _endedDisplays = new();

    /// <summary>
    /// Subscribes to the stream's note events, which Dispose unsubscribes. A null session starts
    /// the attempt count at zero.
    /// </summary>
    public Grader(IZContext context, IPlayableTrainer trainer, IRecordingStream stream, IGradedEngraver engraving,
        UserScoreSession session, Func<UserScoreSession, Func<GradedAttempt, ZTask<string>>> captureCtaOutcome = null)
        : base(context)
    {
        _captureCtaOutcome = captureCtaOutcome;
        Trainer = trainer;
        _stream = stream;
        _engraving = engraving;
        _stream.OnNotePressed += OnNotePressed;
        _stream.OnNoteReleased += OnNoteReleased;
        _attemptCount = session?.AttemptCount ?? 0;
    }

    /// <summary>
    /// Opens the viewer's session and emits the open events, then runs one pass per set of options.
    /// A pass can contain several retries or drill-downs before the goal completes. After a normal
    /// completion the trainer gives the next options from LastAttempt; null, or an ended session,
    /// stops the loop.
    /// </summary>
    public async ZTask GradeSession(GradingOptions opts)
    {
        if (_engraving != null)
        {
            await _engraving.OnSessionBegan(this);
        }

        Context.Analytics?.SelectContent("ScorePart", ScorePart.GetScoreUuid());
        TuneAnalytics.Emit("content_open", new ContentOpenParams
        {
            ContentType = "ScorePart",
            ContentId = ScorePart.GetScoreUuid(),
            Source = ContentOpenSource ?? "browse"
        });

        var nextOptions = opts;
        while (nextOptions != null)
        {
            // reset control-flags before each attempt
            _isComplete = false;
            _isEnded = false;
            // Flags are cleared first because EndGoalNow leaves _isComplete set from the previous
            // pass, which would otherwise end this wait at once.
            await StartAttempt(nextOptions, "Next Section");
            // The flags are set from completion handling (OnFinishedGoal) or EndSessionNow, not by
            // StartAttempt itself.
            await ZTask.WaitUntil(() => _isComplete || _isEnded);

            nextOptions = _isEnded
                ? null
                : await Trainer.GetNextGradingOptions(LastAttempt);
        }

        if (_engraving != null)
        {
            await _engraving.OnSessionEnded(this);
        }

        ZContexts.Information(Log, "[SESSION] grader complete");
    }

    // fps 50 = 20ms/frame
    private const decimal FpmsTarget = 20;

    /// <summary>
    /// Does at most one unit of drawing per call and returns whether it drew. A queued grade range
    /// comes first. Otherwise the next chunk is drawn once the current beat plus the look-ahead
    /// reaches _drawAt. E.g. with _drawAt 16 and DrawBeatsAhead 8, nothing is drawn at beat 7 (15
    /// &lt; 16); at beat 8 it draws 16 up to 16 + MaxBeatsPerDraw.
    /// </summary>
    private bool EngraveBeats()
    {
        if (CurrentAttempt == null)
        {
            return false;
        }

        if (_drawQueue.TryDequeue(out var beatRange))
        {
            EngraveRange(beatRange);
            return true;
        }

        if (CurrentAttempt.Timer.CurrentBeat + CurrentAttempt.DrawBeatsAhead < _drawAt)
        {
            // ^ not enough padding yet - Engrave() missing for some measures
            return false;
        }

        // The chunk is one tempo's Divisions in size; EngraveRange trims it at BeatStop.
        var ceilingInterval = MaxBeatsPerDraw;
        EngraveRange(new BeatRange(_drawAt, _drawAt + ceilingInterval));
        _drawAt += ceilingInterval;
        return true;
    }

    /// <summary>
    /// Re-runs the current attempt's layout - after the user changes how it
    /// is drawn - and redraws the notation ahead of play. False when there
    /// is no attempt.
    /// </summary>
    public bool Relayout(Func<long> from)
    {
        // Builds a fresh engraver, which also recomputes DrawsNotation, then redraws. The start
        // beat comes from a delegate evaluated only after the swap.
        var attempt = CurrentAttempt;

        if (attempt == null)
        {
            return false;
        }

        var replaced = Engraver; // retire only after the new engraver took over
        Engraver = CreateEngraver(attempt);
        replaced?.Dispose();
        DrawFrom(attempt, from());
        return true;
    }

    /// <summary>
    /// Prepares the current engraver for the attempt again and redraws from
    /// the given beat. False when there is no attempt.
    /// </summary>
    public bool Redraw(long from)
    {
        var attempt = CurrentAttempt;

        if (attempt == null)
        {
            return false;
        }

        // Keeps the existing engraver and layout, re-running only its grading preparation before
        // the redraw.
        Engraver.PrepareToGrade(attempt);
        DrawFrom(attempt, from);
        return true;
    }

    /// <summary>
    /// Clears pending draws and re-engraves the notation from the given beat
    /// up to the ahead-of-play window.
    /// </summary>
    private void DrawFrom(GradedAttempt attempt, long from)
    {
        // Pending grade redraws refer to the old drawing, so they are dropped.
        _drawQueue.Clear();

        // Clamps the start into the attempt's range, e.g. BeatStart 4, BeatStop 32 and from 40
        // gives 32; from 2 gives 4.
        var start = Math.Max(
            attempt.Options.BeatStart,
            Math.Min(from, attempt.Options.BeatStop));

        // Look-ahead is measured from the later of the start and the playhead, e.g. start 10,
        // current beat 12 and ahead 8 give _drawAt 20, so beats 10 up to 20 are drawn now.
        _drawAt = Math.Max(start, attempt.Timer.CurrentBeat) + attempt.DrawBeatsAhead;

        if (DrawsNotation)
        {
            EngraveRange(new BeatRange(start, _drawAt));
        }
    }

    /// <summary>
    /// Uses the option's bar count unless a TunePrefs service exists, whose metronome setting then
    /// wins.
    /// </summary>
    private void ApplyMetronomeCountIn(GradedAttempt attempt)
    {
        var bars = attempt.Options.CountInBars;

        if (Context.ServiceProvider != null)
        {
            var prefs = Context.GetService<TunePrefs>();
            if (prefs != null)
            {
                bars = prefs.Metronome.CountInBars;
            }
        }

        attempt.ApplyCountIn(bars);
    }

    /// <summary>
    /// Throws if there is no stream or an attempt is already current. The order matters: the
    /// attempt is created and its engraver built first, then the beginning hook runs. Only after
    /// the hook does the attempt become current and recording start. If the session ends during the
    /// hook, the attempt is returned without ever becoming current.
    /// </summary>
    internal async ZTask<GradedAttempt> StartAttempt(GradingOptions options, string reason,
        DrillDown drillDown = null)
    {
        if (_stream == null)
        {
            throw new InternalZException(Context, "No stream to record from");
        }

        if (CurrentAttempt != null)
        {
            throw new InternalZException(Context, "Already have an attempt");
        }

        // Each attempt gets its own outcome callback from the owner's factory.
        _attemptCtaOutcome = _captureCtaOutcome?.Invoke(Session);

        Session.AttemptCount = _attemptCount;
        // A new attempt starts the hung-key counter from zero.
        _heldCompletionChecks = 0;

        var attempt = Session.CreateAttempt(options, drillDown);

        // the calibration (if any) rides this attempt
        _attemptCalibration = !options.WaitForMe
                              && SkillLevels.IsTimingAttackEnabled(options.Skill)
                              && TimingCalibration.Current.CreditsMastery
            ? TimingCalibration.Current
            : null;
        // Without a calibration the offset is 0, so note times are left unchanged.
        _attemptCalibrationOffset = _attemptCalibration?.MedianOffsetSeconds ?? 0;

        attempt.Reason = reason;
        _attemptCount = Session.AttemptCount;
        Attempts.Add(attempt);

        var startBeat = attempt.Options.BeatStart;

        // The new engraver is assigned before the old one is disposed, so Engraver never refers to
        // a disposed instance.
        var previous = Engraver;
        Engraver = CreateEngraver(attempt);
        previous?.Dispose();
        // The display in use at the start is what analytics attribute to this attempt unless it
        // later becomes mixed.
        _attemptDisplay = _display;
        _attemptDisplayMixed = false;
        TuneAnalytics.Emit("attempt_start", new AttemptParams
        {
            ContentType = "ScorePart",
            ContentId = ScorePart.GetScoreUuid(),
            SkillLevel = (int)options.Skill,
            Chunk = attempt.Reason,
            MusicDisplay = MusicDisplay.Slug(_attemptDisplay),
        });
        TuneAnalytics.Current?.CtaAttemptAccepted();
        ApplyMetronomeCountIn(attempt);
        // Start and stop are recorded here so a range changed during the hook can be detected.
        var stopBeat = attempt.Options.BeatStop;

        // The hook runs with the grader marked paused and CurrentAttempt still unset, so presses
        // during it are not graded.
        await CaptureNotePresses(g => g.OnAttemptBeginning(this, attempt));
        // The beginning hook can wait (the results of the last attempt are shown in it), and the
        // session may end meanwhile: the attempt then never becomes current.
        if (_isEnded) return attempt;

        // Preferences are read again, so a count-in changed while the hook waited takes effect.
        ApplyMetronomeCountIn(attempt);

        // When the hook or the count-in moved the range, the engraver is rebuilt so its grading
        // preparation matches the new range.
        if (startBeat != attempt.Options.BeatStart
            || stopBeat != attempt.Options.BeatStop)
        {
            startBeat = attempt.Options.BeatStart;

            var replaced = Engraver;
            Engraver = CreateEngraver(attempt);
            replaced.Dispose();
        }

        // From here on IsActive can be true and note events are graded against this attempt.
        CurrentAttempt = attempt;

        // The stream clock is offset by the count-in length before the start beat. E.g. a start
        // beat at time 12 with a count-in lasting 4 gives an offset of 8, so the start beat
        // arrives after the count-in.
        var time = BeatToTime.GetTimeOfBeatNumber(ScorePart, startBeat);
        _stream.OffsetTime = time - CountInTime;
        _stream.TempoMultiplier = attempt.Options.TempoMultiplier;

        ZContexts.Information(Log,
            "[ATTEMPT] started #{num} {reason} level {skill} {measures} {beats} @{beat} speed {speed} count-in {countIn}",
            Session.AttemptCount, reason, attempt.Options.Skill, attempt.Options.MeasureRange,
            CurrentAttempt.Options.BeatRange, CurrentAttempt.Timer.CurrentBeat, attempt.Options.Speed,
            attempt.Options.CountInBars);

        // Look-ahead chunking in EngraveBeats continues from the start beat.
        _drawAt = startBeat;
        EngraveRange(new BeatRange(startBeat, startBeat + attempt.DrawBeatsAhead));

        // Tell the score to start scrollto where we start grading
        _engraving?.JumpToBeat(startBeat - attempt.CountInBeats);
        _stream.StartRecording(true);

        // An attempt begun while paused stops recording at once; unpausing later restarts it
        // because an attempt is now current.
        if (IsPaused)
        {
            _stream.StopRecording();
            ZContexts.Information(Log, "[CLOCK] recording stopped at {At:0.000}s ({Reason})",
                (double)_stream.RawTime, "attempt-starts-paused");
        }

        // A new epoch separates this attempt's guides from earlier ones, even when the keys are
        // the same.
        _guideEpoch = KeyGuide.NextEpoch();
        ShowVirtualKeys();
        return attempt;
    }

    /// <summary>
    /// Once the display differs from the attempt's start display it stays mixed for that attempt,
    /// even if switched back.
    /// </summary>
    public void NoteMusicDisplay(EngravingVisualization display)
    {
        display = MusicDisplay.Normalize(display);

        if (CurrentAttempt != null && display != _attemptDisplay)
        {
            _attemptDisplayMixed = true;
        }

        _display = display;
    }

    private string AttemptDisplaySlug => _attemptDisplayMixed
        ? "mixed"
        : MusicDisplay.Slug(_attemptDisplay);

    /// <summary>
    /// Uses the viewer's chosen layout when one is offered, else the play defaults, and sets
    /// DrawsNotation accordingly. The engraver is prepared with the attempt's grading before it is
    /// returned.
    /// </summary>
    private ScoreEngraver CreateEngraver(GradedAttempt attempt)
    {
        var opts = attempt.Options;

        // the musician's chosen score layout when a viewer is up -
        // otherwise the play defaults stand
        var layout = _engraving?.PlayLayout(
            ScorePart.Instrument, opts.Voices, opts.BeatStart);
        DrawsNotation = layout != null;
        var engraverOpts = layout
                           ?? EngravingOptions.ForPlay(Context,
                               ScorePart.Instrument, opts.Voices, opts.BeatStart);

        if (ScorePart.IsImprovSolo)
        {
            // an improv solo staves its own chord symbols: the voice part
            // alone keeps the realized chords off the page
            engraverOpts.IncludedParts = new List<string> {ScorePart.Id};
        }

        // Any IncludedParts restriction set above is applied when the engraver is constructed.
        var engraver = new ScoreEngraver(Context, Score, engraverOpts);

        // the grading's own analysis feeds the notation
        engraver.PrepareToGrade(attempt);

        if (ScorePart.IsImprovSolo)
        {
            // Diagnostic only: logs the engraved part names and, per measure slice, the music-font
            // annotation texts joined by "/", or "-" when a slice has none.
            ZContexts.Information(Log, "[IMPROV] strip parts {parts} chords {chords}",
                string.Join(",", engraver.Parts.Select(p => p.Name)),
                string.Join(" ",
                    engraver.Outline.MeasureSlices.Select(slice =>
                    {
                        var chords = slice.MeasureFrames
                            .SelectMany(m => m.MarkFrames)
                            .SelectMany(m => m.AnnotationFrames)
                            .Where(a => a.Text != null
                                        && a.FontFace
                                        == Engraving.Engravings.Utils.EngravingFontFace.Music)
                            .Select(a => a.Text)
                            .ToList();

                        return chords.Count == 0 ? "-" : string.Join("/", chords);
                    })));
        }

        return engraver;
    }


    /// <summary>
    /// Draws only inside the attempt's range: a range starting at or past BeatStop is ignored, and
    /// one running past it is trimmed. E.g. 30 to 36 with BeatStop 32 becomes 30 to 32.
    /// </summary>
    private void EngraveRange(BeatRange beatRange)
    {
        // only engrave if we will grade & we actually have that engraving
        if (_engraving == null || CurrentAttempt == null || !DrawsNotation)
        {
            // some things don't require a score
            return;
        }

        // if we're too far past, ignore this; add more drawing to the bottom of the pipe
        if (beatRange.Minimum >= CurrentAttempt.Options.BeatStop)
        {
            return;
        }

        using var profiler = Context.App.Profile("EngraveRange");

        if (beatRange.Maximum >= CurrentAttempt.Options.BeatStop)
        {
            beatRange = new BeatRange(beatRange.Minimum, CurrentAttempt.Options.BeatStop);
        }

        // Drawing time is measured on the stream clock, and more than 20 is logged as slow.
        var timeBefore = _stream.CurrentTime;

        Engraver.Engrave<IGradedEngraver>(_engraving, beatRange);
        var timeDrawing = _stream.CurrentTime - timeBefore;

        if (timeDrawing > 20)
        {
            ZContexts.Warning(Log, "[ENGRAVE] {ms}ms {@range}", (int)timeDrawing, beatRange);
        }
    }

    /// <summary>
    /// The flag is set after the attempt is ended, so GradeSession resumes only when no attempt is
    /// current.
    /// </summary>
    private void EndGoalNow()
    {
        EndAttemptNow();
        _isComplete = true;
    }

    /// <summary>
    /// _isEnded is set before ending the attempt, so the guide published inside EndAttemptNow is
    /// empty and GradeSession does not ask for next options.
    /// </summary>
    public void EndSessionNow()
    {
        _isEnded = true;
        EndGoalNow();
    }

    /// <summary>
    /// Returns null when no attempt is current. Otherwise the attempt moves from CurrentAttempt to
    /// LastAttempt, the cleared guide is published, the viewer is told, recording stops, and its
    /// display slug is stored for SubmitAttempt. The attempt is returned even if nothing was
    /// played.
    /// </summary>
    private GradedAttempt EndAttemptNow(DrillDown forDrillDown = null)
    {
        if (_stream == null)
        {
            throw new InternalZException(Context, "No stream to record from");
        }

        if (CurrentAttempt == null)
        {
            return null;
        }

        var attempt = CurrentAttempt;

        attempt.OnEnding();
        ZContexts.Debug(Log, "[GRADE] attempt {id}: {@attempt}", attempt.Id, attempt);

        LastAttempt = attempt;
        CurrentAttempt = null;
        // CurrentAttempt is already null here, so the published guide is empty.
        PublishGuide();

        if (_engraving != null)
        {
            _engraving.OnAttemptFinished(this, attempt);
        }

        _stream.StopRecording();
        var displaySlug = AttemptDisplaySlug;
        _endedDisplays[attempt.Id] = displaySlug;

        // nothing was played: the attempt was abandoned
        if (attempt.PlayedNotes.Count <= 0)
        {
            TuneAnalytics.Emit("attempt_abandon", new AttemptParams
            {
                ContentType = "ScorePart",
                ContentId = ScorePart.GetScoreUuid(),
                NotesCount = (int)attempt.NoteCount,
                SkillLevel = (int)attempt.Options.Skill,
                MusicDisplay = displaySlug,
            });
        }

        return attempt;
    }

    /// <summary>
    /// Marks the finished attempt, letting the owner that opened it classify
    /// the CTA outcome.
    /// </summary>
    internal static async ZTask EmitAttemptCompleteAsync(
        GradedAttempt attempt,
        AttemptParams pars,
        Func<GradedAttempt, ZTask<string>> outcomeCallback,
        TuneAnalytics analytics)
    {
        try
        {
            pars.CtaOutcome = outcomeCallback != null
                ? await outcomeCallback(attempt)
                : analytics?.CtaAttemptCompletionOutcome() ?? "owner_unavailable";
        }
        catch (Exception)
        {
            pars.CtaOutcome = "unknown";
        }

        analytics?.Track("attempt_complete", pars);
    }

    /// <summary>
    /// Cleans up the local grades, sends the packed notes to the server, then adopts the server's
    /// attempt into the session, the viewer, points, analytics and trainer state. It compares the
    /// server's grading with the local one, logging differences without changing the result.
    /// </summary>
    private async ZTask<GradingResult> SubmitAttempt(GradedAttempt endedAttempt, bool runSuggestion)
    {
        // Taken and cleared before the first await, so an attempt started meanwhile cannot consume
        // this submission's callback.
        var ownerCallback = _attemptCtaOutcome;
        _attemptCtaOutcome = null;

        // Falls back to the current display when EndAttemptNow stored no slug for this Id.
        if (!_endedDisplays.TryGetValue(endedAttempt.Id, out var displaySlug))
        {
            displaySlug = MusicDisplay.Slug(_display);
        }

        _endedDisplays.Remove(endedAttempt.Id);

        endedAttempt.RemoveExtraGrades();
        endedAttempt.RollupRange();

        var packedNotes = endedAttempt.PlayedNotes;

        // Duplicate packed strings collapse, so a count lower than the played notes is logged as
        // an error, e.g. 9 strings from 10 notes.
        var packedStrings = packedNotes.Select(n => n.Pack()).Distinct().ToList();
        if (packedStrings.Count != endedAttempt.PlayedNotes.Count)
        {
            ZContexts.Error(Log, "[ATTEMPT] packed {count} notes from {total}: {@packed} {@notes}",
                packedStrings.Count, endedAttempt.PlayedNotes.Count, packedStrings, endedAttempt.PlayedNotes);
        }

        ZContexts.Debug(Log, "[ATTEMPT] submitting {@attempt}", endedAttempt);

        // the timing counts as measured only if the calibration held
        // through the whole attempt
        var timingCalibrated = _attemptCalibration != null
                               && ReferenceEquals(_attemptCalibration, TimingCalibration.Current)
                               && _attemptCalibration.CreditsMastery
                               && _attemptCalibration.MedianOffsetSeconds == _attemptCalibrationOffset;

        var result = await Context.BeginRequest<GradeMutations>().GradeFinish(new GradeFinishArgs
        {
            Context = Context,
            ScoreSessionId = Session.Id,
            PackedNotes = packedStrings,
            Options = endedAttempt.Options,
            TimingCalibrated = timingCalibrated
        }).Execute();

        var gradingResult = result;
        gradingResult.Attempt.LoadExpectedParts(ScorePart);
        Session.AddCompletedAttempt(gradingResult.Attempt);
        _engraving?.OnAttemptGraded(this, gradingResult);
        // Point earning is not awaited.
        Context.Analytics?.EarnPoints((long)gradingResult.Attempt.Points,
            (int)gradingResult.Attempt.Options.Skill).Forget();

        await EmitAttemptCompleteAsync(gradingResult.Attempt,
            new AttemptParams
            {
                ContentType = "ScorePart",
                ContentId = ScorePart.GetScoreUuid(),
                Score = (long)gradingResult.Attempt.Points,
                Accuracy = (double)gradingResult.Attempt.Accuracy,
                Timing = (double)gradingResult.Attempt.Timing,
                NotesHit = (int)gradingResult.Attempt.NotesHit,
                NotesCount = (int)gradingResult.Attempt.NoteCount,
                SkillLevel = (int)gradingResult.Attempt.Options.Skill,
                Chunk = endedAttempt.Reason,
                TimingQuality = timingCalibrated ? "measured" : "practice_only",
                MusicDisplay = displaySlug
            },
            ownerCallback,
            TuneAnalytics.Current);

        var serverAttempt = gradingResult.Attempt;

        // The comparison walks staves by index up to the shorter count, then matches measures,
        // marks and notes by Id. Server entries missing locally are logged and skipped.
        if (!Graded.Grading.EqualGrade(serverAttempt, endedAttempt))
        {
            ZContexts.Warning(Log, "[ATTEMPT] {num} unequal played {count} in {@attempt} from {@orig} opts {@opts}",
                endedAttempt.Id, packedStrings.Count, serverAttempt, endedAttempt, endedAttempt.Options);

            if (endedAttempt.Staves.Count != serverAttempt.Staves.Count)
            {
                ZContexts.Warning(Log, "[ATTEMPT] staves mismatch: local {local} -> server {server}",
                    endedAttempt.Staves.Count, serverAttempt.Staves.Count);
            }

            var staffCount = Math.Min(endedAttempt.Staves.Count, serverAttempt.Staves.Count);
            for (var i = 0; i < staffCount; i++)
            {
                var localStaff = endedAttempt.Staves[i];
                var serverStaff = serverAttempt.Staves[i];

                if (!Graded.Grading.EqualGrade(localStaff, serverStaff))
                {
                    ZContexts.Warning(Log, "[STAFF] {@diff}\n{local}\n{server}",
                        Graded.Grading.Diff(localStaff, serverStaff).Select(k => $"{k.Key}: {k.Value}"),
                        localStaff, serverStaff);
                }
                else
                {
                    ZContexts.Information(Log, "[STAFF] MATCH\n{local}\n{server}", localStaff, serverStaff);
                }

                foreach (var serverMeasure in serverStaff.GradedMeasures)
                {
                    var ourMeasure = localStaff.GradedMeasures.FirstOrDefault(me => me.Id.Equals(serverMeasure.Id));
                    if (ourMeasure == null)
                    {
                        ZContexts.Warning(Log, "[MEASURE] local {id} missing from {ids}", serverMeasure.Id,
                            localStaff.GradedMeasures.Select(me => me.Id));
                        continue;
                    }

                    if (!Graded.Grading.EqualGrade(ourMeasure, serverMeasure))
                    {
                        ZContexts.Warning(Log, "[MEASURE] {@diff}\n{local}\n{server}",
                            Graded.Grading.Diff(ourMeasure, serverMeasure).Select(k => $"{k.Key}: {k.Value}"),
                            ourMeasure, serverMeasure);
                    }
                    else
                    {
                        ZContexts.Information(Log, "[MEASURE] MATCH\n{local}\n{server}", ourMeasure, serverMeasure);
                    }

                    foreach (var serverMark in serverMeasure.GradedMarks)
                    {
                        var ourMark = ourMeasure.GradedMarks.FirstOrDefault(ma => ma.Id == serverMark.Id);
                        if (ourMark == null)
                        {
                            ZContexts.Warning(Log, "[MARK] local {id} missing from measure {@mark}", serverMark.Id,
                                ourMeasure);
                            continue;
                        }

                        if (!Graded.Grading.EqualGrade(ourMark, serverMark))
                        {
                            ZContexts.Warning(Log, "[MARK] {@diff}\n{local}\n{server}",
                                Graded.Grading.Diff(ourMark, serverMark).Select(k => $"{k.Key}: {k.Value}"),
                                ourMark, serverMark);
                        }
                        else
                        {
                            ZContexts.Information(Log, "[MARK] MATCH\n{local}\n{server}", ourMark, serverMark);
                        }

                        foreach (var serverNote in serverMark.GradedNotes)
                        {
                            var ourNote = ourMark.GradedNotes.FirstOrDefault(no => no.Id == serverNote.Id);
                            if (ourNote == null)
                            {
                                ZContexts.Warning(Log, "[ATTEMPT] [NOTE] local {id} missing from mark {@mark}",
                                    serverNote.Id, ourMark);
                            }
                            else if (!Graded.Grading.EqualGrade(ourNote, serverNote))
                            {
                                ZContexts.Warning(Log, "[NOTE] {@diff}\n{local}\n{server}",
                                    Graded.Grading.Diff(ourNote, serverNote).Select(k => $"{k.Key}: {k.Value}"),
                                    ourNote, serverNote);
                            }
                            else
                            {
                                ZContexts.Information(Log, "[NOTE] MATCH\n{local}\n{server}", ourNote, serverNote);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            ZContexts.Information(Log, "[ATTEMPT] {id} completed {attempt}", endedAttempt.Id, serverAttempt);
        }

        ZContexts.Information(Log, "[ATTEMPT] {id} genre {genre}", endedAttempt.Id,
            endedAttempt.SongGenre);

        // Trainer state is updated from the server's result, not the local grades.
        Trainer.UserState.UpdateGradingState(gradingResult, endedAttempt.ExpectedScorePart);

        if (runSuggestion && gradingResult.SuggestedReplay != null)
        {
            await StartAttempt(gradingResult.SuggestedReplay, "Replay Section");
        }
        else
        {
            ZContexts.Information(Log, "[ATTEMPT] updated; no suggestions");
        }

        return gradingResult;
    }

    /// <summary>
    /// Ends and submits the current attempt in the background, then starts the drill-down without
    /// waiting. With no current attempt nothing happens. Missing options throw only after the
    /// attempt has already been ended and submitted.
    /// </summary>
    private void RunDrillDown(DrillDown dd)
    {
        var attempt = EndAttemptNow(dd);
        if (attempt == null)
        {
            return;
        }

        SubmitAttempt(attempt, false).Forget();

        if (dd.Options == null)
        {
            throw new SystemException("Drill down did not have options");
        }

        StartAttempt(dd.Options, "Drill-Down", dd).Forget();
    }

    /// <summary>
    /// Runs the viewer's goal-complete hook, then sets _isComplete; the attempt has usually been
    /// ended already, so EndAttemptNow just returns null.
    /// </summary>
    private async ZTask OnFinishedGoal(GradedAttempt attempt)
    {
        ZContexts.Information(Log, "[ATTEMPT] goal completed...");
        await CaptureNotePresses(g => g.OnGoalComplete(this, attempt));
        EndGoalNow();
    }

    /// <summary>
    /// Without a viewer the hook is skipped. Otherwise recording starts and the paused flag is
    /// forced true while the hook runs, then restored. Because ApplyPause is bypassed, the stream
    /// keeps recording and no guide is republished.
    /// </summary>
    private async ZTask CaptureNotePresses(Func<IGradedEngraver, ZTask> runner)
    {
        if (_engraving != null)
        {
            _stream.StartRecording(true);

            // hold UpdateVisualization() from running so that
            // there is no lag between score-data and key notation
            var notPaused = _isPaused;
            _isPaused = true;
            await runner(_engraving);
            _isPaused = notPaused;
        }
    }

    /// <summary>
    /// Submits the attempt and asks the trainer how to retry; null ends
    /// the goal.
    /// </summary>
    internal virtual async ZTask<GradingOptions> SubmitRetry(GradedAttempt attempt)
    {
        var result = await SubmitAttempt(attempt, false);
        var opts = await Trainer.GetRetryGradingOptions(attempt);
        return opts;
    }

    /// <summary>
    /// Starts the submission and a 1_000 delay together and waits for both, so the next step never
    /// comes sooner than that delay. Null options finish the goal; otherwise a new attempt starts.
    /// Any failure ends the session so GradeSession is not left waiting.
    /// </summary>
    private async ZTask ProgressAfterAttempt(GradedAttempt attempt)
    {
        try
        {
            var resubmit = SubmitRetry(attempt);
            var gap = ZTask.Delay(1_000);
            var options = await resubmit;

            await gap;

            if (options == null)
            {
                await OnFinishedGoal(attempt);
            }
            else
            {
                ZContexts.Information(Log, "[GRADE] submitted; ready for next {opts} because attempt {@attempt}",
                    options, attempt);
                await StartAttempt(options, "Restart Attempt");
            }
        }
        catch (Exception e)
        {
            // a dead-end here leaves the session waiting forever on attempts
            // that will never start - end it instead
            ZContexts.Error(Log, e, "[ATTEMPT] could not finish {id}; ending the session rather than waiting on it",
                attempt.Id);
            EndSessionNow();
        }
    }

    /// <summary>
    /// Chunk size is the current tempo's Divisions, never below 1; with no attempt it is 1.
    /// </summary>
    private long MaxBeatsPerDraw => Math.Max(1L, (long)(CurrentAttempt?.Timer.CurrentTempo.Divisions ?? 1));

    /// <summary>
    /// Splits min to max into chunks of MaxBeatsPerDraw. E.g. 0 to 10 by 4 queues 0-4, 4-8 and
    /// 8-10; 0 to 8 by 4 also queues a zero-width range at 8. When max is not above min a single
    /// range at min is queued.
    /// </summary>
    private void QueueBeatDraw(long min, long max)
    {
        var beatsPerDraw = MaxBeatsPerDraw;
        ZContexts.Verbose(Log, "[QUEUE] from {min} to {max} by {size}", min, max, beatsPerDraw);

        if (max <= min)
        {
            _drawQueue.Enqueue(new BeatRange(min));
            return;
        }

        for (var at = min; at <= max; at += beatsPerDraw)
        {
            var end = at + Math.Min(beatsPerDraw, max - at);
            ZContexts.Verbose(Log, "[DRAW] {at} {count}", at, end);
            _drawQueue.Enqueue(new BeatRange(at, end));
        }
    }


    /// <summary>
    /// Throws without an attempt or stream. The note is graded together with the currently held
    /// notes, and the key guide refreshes. Extra notes are drawn near the closest missed note, the
    /// grade's beats are queued for redraw, and the viewer is told.
    /// </summary>
    private void UpdateGrade(PlayedNote note, bool notePressed)
    {
        if (CurrentAttempt == null || _stream == null)
        {
            throw new InternalZException(Context, "Note event without active attempt");
        }

        var timeBefore = _stream.CurrentTime;
        var grade = CurrentAttempt.AddPlayedNote(note, notePressed, _stream.PressedNotes.ToArray());
        ShowVirtualKeys();
        // This first timing covers only grading and the guide refresh; it is measured again below
        // over the whole update.
        var notePressTime = _stream.CurrentTime - timeBefore;
        if (notePressTime > 20)
        {
            ZContexts.Warning(Log, "[GRADE] took {ms}", notePressTime);
        }
        // A null grade is expected while waiting for the player, so it is logged only otherwise.
        if (grade == null)
        {
            if (!CurrentAttempt.Options.WaitForMe)
            {
                ZContexts.Warning(Log, "[GRADE] null @{ts}", _stream.CurrentTime);
            }
            return;
        }
        ZContexts.Verbose(Log, "[PLAY] extra {count}", grade.ExtraNotes.Count(n => true));

        // only add extra notes if they are new
        if (grade.ExtraNotes.Any() && _engraving != null)
        {
            foreach (var extra in grade.ExtraNotes.Keys)
            {
                _engraving.EngraveExtraNote(GetPositionOfExtraNote(CurrentAttempt.Timer.CurrentBeat, extra.Pitch,
                    grade.MissedNotes.ToArray()));
            }
        }

        QueueGradeDraw(grade);

        notePressTime = _stream.CurrentTime - timeBefore;
        Fps = 1000f / (float)notePressTime;
        if (notePressTime > 20)
        {
            ZContexts.Warning(Log, "[GRADE] {ms}ms", (int)notePressTime);
        }
        else
        {
            ZContexts.Debug(Log, "[GRADE] {ms}ms {@grade}", (int)notePressTime, grade);
        }

        if (_engraving != null)
        {
            _engraving.OnGradeUpdated(this, grade, true);
        }
    }

    /// <summary>
    /// Beats before the attempt start, i.e. the count-in, are placed by extrapolating left from the
    /// last measure slice at or before the start. The width per beat comes from that slice's last
    /// beat slice, e.g. width 40 over duration 1 puts a beat two before the start 80 left of the
    /// measure's padded edge. Last requires such slices to exist.
    /// </summary>
    public float GetPositionOfBeat(long beatNumber)
    {
        if (CurrentAttempt != null && beatNumber < CurrentAttempt.Options.BeatStart)
        {
            var lastMs = Engraver.Outline.MeasureSlices
                .Last(ms => ms.BeatNumber <= CurrentAttempt.Options.BeatStart);

            var lastMsBeat = lastMs.BeatSlices
                .Last(bs => bs.BeatNumber <= CurrentAttempt.Options.BeatStart);

            var beatWidth = lastMsBeat.Width / lastMsBeat.BeatDuration;

            return lastMs.Position.X + lastMs.Padding.Left +
                   beatWidth * (beatNumber - CurrentAttempt.Options.BeatStart);
        }

        return Engraver.GetPositionOfBeat(beatNumber);
    }

    /// <summary>
    /// The guide is published even without a timer; the stream only gets virtual keys when a timer
    /// exists.
    /// </summary>
    private void ShowVirtualKeys()
    {
        var expected = ExpectedNotes();
        PublishGuide(expected);

        if (CurrentAttempt?.Timer == null)
        {
            return;
        }

        _stream.ShowVirtualKeys(CurrentAttempt.Options.WaitForMe,
            expected.Select(n => n.expected.ExpectedNote.Pitch).ToArray());
    }

    /// <summary>
    /// Flattens the timer's possible marks into mark and note pairs, dropping notes without a
    /// pitch; empty when there is no attempt or timer.
    /// </summary>
    private List<(GradedMark mark, GradedNote expected)> ExpectedNotes()
    {
        var timer = CurrentAttempt?.Timer;

        if (timer == null)
        {
            return new List<(GradedMark, GradedNote)>();
        }

        return timer.PossibleMarks
            .SelectMany(p => p.Value.Select(n => (mark: p.Key, expected: n)))
            .Where(n => n.expected.ExpectedNote.Pitch != null)
            .ToList();
    }

    /// <summary>
    /// What the keyboard should be able to show right now: one key per
    /// pitched expected note, the hand the melody rides (unknown when the
    /// part carries no hand split), the finger, the beat of its mark, and
    /// whether this very attempt already heard the note struck.
    /// </summary>
    private void PublishGuide(
        List<(GradedMark mark, GradedNote expected)> expected = null)
    {
        // The guide is empty with no attempt, while paused, or after the session ended. Hands are
        // assigned only when the part has bass voices.
        var guide = CurrentAttempt == null || IsPaused || _isEnded
            ? KeyGuide.Empty(_guideEpoch)
            : GuideFrom(_guideEpoch, ScorePart.BassVoices.Count > 0,
                expected ?? ExpectedNotes());

        // Identical guides are not re-raised, so per-frame calls stay quiet.
        if (guide.SameAs(Guide))
        {
            return;
        }

        Guide = guide;
        OnGuideChanged?.Invoke(guide);
    }

    /// <summary>
    /// Pure guide math: sortable pitches only - a score note without a
    /// semitone has no key to light - and a hand only where the part has one.
    /// </summary>
    internal static KeyGuide GuideFrom(long epoch, bool partHasHands,
        IEnumerable<(GradedMark mark, GradedNote expected)> expected)
    {
        // A missing pitch maps to -1 and is filtered out together with anything above 127, so the
        // byte cast is always in range. Melody marks map to the right hand, others to the left.
        return new KeyGuide(epoch, expected
            .Select(n => (n.mark, n.expected,
                semitones: n.expected.ExpectedNote.Pitch?.ToSemitoneNumber() ?? -1))
            .Where(n => n.semitones is >= 0 and <= 127)
            .Select(n => new GuideKey(
                pitch: (byte)n.semitones,
                hand: partHasHands
                    ? (n.mark.ExpectedMark.IsMelody ? KeyHand.Right : KeyHand.Left)
                    : KeyHand.Unknown,
                finger: FingerOf(n.expected.ExpectedNote.Fingering),
                order: n.mark.ExpectedMark.BeatNumber,
                played: n.expected.IsHit))
            .ToArray());
    }

    /// <summary>
    /// The 1-5 the score notates (1 = thumb); 0 when unmarked.
    /// </summary>
    private static byte FingerOf(Songs.Scores.Notations.FingerNumber fingering)
    {
        return fingering switch
        {
            Songs.Scores.Notations.FingerNumber.First => 1,
            Songs.Scores.Notations.FingerNumber.Second => 2,
            Songs.Scores.Notations.FingerNumber.Third => 3,
            Songs.Scores.Notations.FingerNumber.Fourth => 4,
            Songs.Scores.Notations.FingerNumber.Fifth => 5,
            _ => 0
        };
    }

    /// <summary>
    /// Time of the beat numbered by the count-in length, which StartAttempt subtracts from the
    /// start time; zero beats with no attempt.
    /// </summary>
    private decimal CountInTime => BeatToTime.GetTimeOfBeatNumber(ScorePart, CurrentAttempt?.CountInBeats ?? 0);

    internal DrillDown CurrentDrillDown => CurrentAttempt?.DrillDown;
    /// <summary>
    /// Drill-down attempts other than the current one, in creation order.
    /// </summary>
    internal List<GradedAttempt> CompletedDrillDowns =>
        Attempts.Where(a => a != CurrentAttempt && a.Options.DrillDownAttempt.HasValue).ToList();

    public bool IsPaused
    {
        get { return _isPaused; }
        set
        {
            // The setter passes no cause, so no clock log is written.
            ApplyPause(value);
        }
    }

    /// <summary>
    /// Pauses with the cause written once when the state actually changes,
    /// never per frame.
    /// </summary>
    public void SetPaused(bool value, string because)
    {
        ApplyPause(value, because);
    }

    /// <summary>
    /// Pausing stops an active stream and drops the attempt's calibration for the rest of the
    /// attempt. Unpausing restarts recording only when an attempt is current. The flag is stored
    /// either way and the guide republished, which empties it while paused.
    /// </summary>
    private void ApplyPause(bool value, string because = null)
    {
        // stop/start the stream to avoid grading what we aren't looking at
        if (value && _stream.IsActive)
        {
            _attemptCalibration = null;
            _stream.StopRecording();
            if (because != null)
            {
                ZContexts.Information(Log, "[CLOCK] recording stopped at {At:0.000}s ({Reason})",
                    (double)_stream.RawTime, because);
            }
        }
        else if (!value && !_stream.IsActive && CurrentAttempt != null)
        {
            _stream.StartRecording();
            if (because != null)
            {
                ZContexts.Information(Log, "[CLOCK] recording started at {At:0.000}s ({Reason})",
                    (double)_stream.RawTime, because);
            }
        }

        _isPaused = value;
        PublishGuide();
    }

    /// <summary>
    /// Returns true if the view should check for completion
    /// </summary>
    /// <returns></returns>
    public bool UpdateVisualization(bool isActive)
    {
        // An inactive view only checks for completion and reports false; an active one runs the
        // loop and reports whether an attempt is still current.
        if (!isActive)
        {
            CheckCompletion();
            return false;
        }

        UpdateLoop();
        return CurrentAttempt != null;
    }

    /// <summary>
    /// Returns TRUE if we want to run a check of the result. Use in WaitUntil
    /// </summary>
    public bool UpdateLoop()
    {
        // Elapsed time is tracked even with no attempt, so the first frame of an attempt does not
        // receive a large gap.
        var timeSinceLastEngraving = _stream.RawTime - _lastTime;
        _lastTime = _stream.RawTime;

        if (CurrentAttempt == null)
        {
            return false;
        }

        IncrementalGrade nextGrade = null;
        // In wait-for-me mode the beat clock is not driven by time; only the last grade's hint is
        // recompiled, so there is no grade to queue.
        if (CurrentAttempt.WaitForMe)
        {
            using (Context.App.Profile("CompileGrade"))
            {
                 CurrentAttempt.LastGrade?.Hint.CompileGrade(CurrentAttempt.LastGrade);
            }
        }
        else
        {
            using (Context.App.Profile("UpdateCurrentBeatTime"))
            {
                nextGrade = CurrentAttempt.UpdateCurrentBeatTime(_stream.CurrentTime);
            }

            PublishGuide();
        }

        // check for completion near the end of this method
        // so that we can update the visualization
        // although we may not need it here
        var hasEndedGrading = CheckCompletion();
        if (hasEndedGrading)
        {
            return true;
        }

        using (Context.App.Profile("QueueGradeDraw"))
        {
            QueueGradeDraw(nextGrade);
        }

        // A null attempt, grade or hint makes the comparison false, so the viewer is notified only
        // when AddTime yields a group above None, and with isNew false.
        if (_engraving != null &&
            CurrentAttempt?.LastGrade?.Hint.AddTime(timeSinceLastEngraving) > GradingGroup.None)
        {
            using (Context.App.Profile("OnGradeUpdated"))
            {
                _engraving.OnGradeUpdated(this, CurrentAttempt?.LastGrade, false);
            }
        }

        return EngraveBeats();
    }

    /// <summary>
    /// Null grades and negative beat bounds are ignored.
    /// </summary>
    private void QueueGradeDraw(IncrementalGrade grade)
    {
        if (grade == null || grade.BeatNumber < 0 || grade.BeatEnd < 0)
        {
            return;
        }

        QueueBeatDraw(grade.BeatNumber, grade.BeatEnd);
    }

    /// <summary>
    /// A negative beat is clamped to 0. With no misses the note is placed by its own pitch.
    /// Otherwise the misses are sorted by absolute semitone distance, and the closest one's signed
    /// distance and letter position the note relative to that row. List.Sort is not stable, so ties
    /// are picked arbitrarily.
    /// </summary>
    private ZPoint GetPositionOfExtraNote(long beatNumber, NotePitch notePitch, params GradedNote[] missedNotesArr)
    {
        if (beatNumber < 0)
        {
            beatNumber = 0;
        }

        if (missedNotesArr.Any() != true)
        {
            return Engraver.GetWorldPositionOfNote(beatNumber, notePitch);
        }

        // calculate the row of the closest note for exact point
        var missedNotesByPitch = missedNotesArr.ToList();
        missedNotesByPitch.Sort((a, b) =>
            Math.Abs(a.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch))
                .CompareTo(Math.Abs(b.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch))));

        var closestMiss = missedNotesByPitch.First();
        var semitoneDistance = closestMiss.ExpectedNote.Pitch.GetSemitoneDistanceFrom(notePitch);

        return Engraver.GetWorldPositionOfNote(beatNumber, notePitch, semitoneDistance,
            closestMiss.ExpectedNote.NoteLetter);
    }

    /// <summary>
    /// Returns false if not under attempt
    /// </summary>
    /// <returns></returns>
    public bool CheckCompletion()
    {
        if (CurrentAttempt == null)
        {
            return false;
        }

        // Held keys always prevent ending. The counter counts only while the attempt is already
        // complete and warns on exactly the 30th check, so the warning appears once per hang.
        if (_stream.PressedNotes.Any())
        {
            // don't end if we have held notes
            if (CurrentAttempt.IsAttemptComplete)
            {
                // one hung key (released off-staff, a dead controller) must
                // not stall the session silently - report it once, then go on
                if (++_heldCompletionChecks == HeldCompletionChecksBeforeReport)
                {
                    ZContexts.Warning(Log,
                        "[ATTEMPT] {id} is complete but {count} note(s) are still held: {notes}",
                        CurrentAttempt.Id, _stream.PressedNotes.Count,
                        _stream.PressedNotes.Select(n => n.ToString()).ToList());
                }
            }
            else
            {
                _heldCompletionChecks = 0;
            }

            return false;
        }

        // No keys are held, so the counter restarts before the grading-end check.
        _heldCompletionChecks = 0;
        return CheckGradingEnded();
    }

    private bool CheckGradingEnded()
    {
        if (CurrentAttempt == null)
        {
            return false;
        }

        // A pending drill-down starts only from a non-drill-down attempt; the frame then reports
        // ended.
        if (CurrentDrillDown == null && CurrentAttempt.HasPendingDrillDown)
        {
            ZContexts.Information(Log, "[ATTEMPT] DD START {drill}", CurrentAttempt.LastGrade.DrillDown);
            RunDrillDown(CurrentAttempt.LastGrade.DrillDown);
            return true;
        }

        if (CurrentAttempt.IsAttemptComplete)
        {
            var dd = CurrentDrillDown;
            GradedAttempt endedAttempt;

            // if we did a drill-down
            if (dd != null)
            {
                // A drill-down that asks to repeat runs again in place of ending normally.
                var repeatDrillDown = dd.AsRepeat(CurrentAttempt);
                if (repeatDrillDown != null)
                {
                    ZContexts.Information(Log, "[ATTEMPT] DD REPEAT {drill}", repeatDrillDown);
                    RunDrillDown(repeatDrillDown);
                    return true;
                }

                endedAttempt = EndAttemptNow();

                // complete a session by resuming attempt
                var resumeMeasureIndex = dd.MeasureRange.Maximum;
                if (dd.MeasureRange.Range > 1 && resumeMeasureIndex > 0)
                {
                    // sometimes we add a bar by design, so don't repeat
                    resumeMeasureIndex -= 1;
                }

                // There is nothing to resume at or past the first staff's last measure index;
                // otherwise the first measure whose Id equals the index, across staves, is the
                // target.
                var hasNext = (resumeMeasureIndex >=
                               ScorePart.Staves.First().Measures.Count - 1
                    ? null
                    : ScorePart.Staves.Select(s =>
                        s.Measures.FirstOrDefault(m => m.Id == resumeMeasureIndex)).FirstOrDefault(s => s != null));

                // else game over for this play session
                if (hasNext != null)
                {
                    // submit current run in background, so user can view results & time is respective
                    // to their play time (may run & resume at same time)
                    SubmitAttempt(endedAttempt, false).Forget();

                    // continue from where we were if we have somewhere to go
                    if (endedAttempt.Options.ResumeOptions != null)
                    {
                        StartAttempt(endedAttempt.Options.ResumeOptions, "Resuming Section").Forget();
                    }
                    else
                    {
                        OnFinishedGoal(endedAttempt).Forget();
                    }

                    return true;
                }

                // With no resume point, the attempt falls through to the normal submit-and-retry
                // path below.
                ZContexts.Warning(Log,
                    "[ATTEMPT] completed drill-down, but cannot resume from: {max}",
                    resumeMeasureIndex);
            }
            else
            {
                endedAttempt = EndAttemptNow();
            }

            ProgressAfterAttempt(endedAttempt).Forget();
            return true;
        }

        // not ended play
        return false;
    }

    /// <summary>
    /// Ending the goal releases any wait in GradeSession. Subscribers are dropped after the final
    /// guide publish, then the stream events are unhooked and the stream, viewer and engraver
    /// disposed.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        EndGoalNow();
        PublishGuide();
        OnGuideChanged = null;

        _stream.OnNotePressed -= OnNotePressed;
        _stream.OnNoteReleased -= OnNoteReleased;
        _stream.Dispose();
        _engraving?.Dispose();
        Engraver?.Dispose();
        base.Dispose();
    }

    private void OnNotePressed(object sender, PlayedNote playedNote)
    {
        // A viewer that handles the event itself, or a completed goal, stops the press from being
        // graded; a null viewer never handles it.
        if ((((IHandleNotePress)_engraving)?.OnNotePressRelease(playedNote,
                true, _stream.PressedNotes.ToArray()) == true || _isComplete))
        {
            return;
        }

        // The calibrated delay is scaled by the tempo multiplier, e.g. offset 0.05 at multiplier
        // 0.5 moves the start 0.025 earlier.
        if (IsActive && _attemptCalibration != null)
        {
            // shift the press by the calibrated delay
            playedNote.TimeStart -= (decimal)_attemptCalibrationOffset
                                    * CurrentAttempt.Options.TempoMultiplier;
        }

        // The Id is stamped even when the press will not be graded, and is null with no attempt.
        playedNote.UpdateId(CurrentAttempt?.Id);

        ZContexts.Debug(Log, "[NOTE] beat {bn}", CurrentAttempt?.Timer.CurrentBeat);

        if (IsActive)
        {
            UpdateGrade(playedNote, true);
        }
    }

    private void OnNoteReleased(object sender, PlayedNote n)
    {
        if ((((IHandleNotePress)_engraving)?.OnNotePressRelease(n,
                false, _stream.PressedNotes.ToArray()) == true || _isComplete))
        {
            return;
        }

        // Only a release with an end time is shifted, by the same scaled offset as presses.
        if (IsActive && _attemptCalibration != null && n.TimeEnd is { } timeEnd)
        {
            n.TimeEnd = timeEnd - (decimal)_attemptCalibrationOffset
                        * CurrentAttempt.Options.TempoMultiplier;
        }

        ZContexts.Debug(Log, "[NOTE] released {@note}", n);

        if (IsActive)
        {
            UpdateGrade(n, false);
        }
    }

    /// <summary>
    /// True once the goal or the session has ended.
    /// </summary>
    /// <returns></returns>
    private bool IsSessionDone()
    {
        return _isComplete || _isEnded;
    }
}
