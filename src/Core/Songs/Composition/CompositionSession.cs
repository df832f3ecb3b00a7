/*
 * Holds the client state of one composition around a CompositionRecorder: recording, live score
 * building, saving, autosave, loading, export, signup hand-off, backing band scheduling and
 * analytics. A save is identified by the checksum of the serialized document. _savedHash and
 * _savedTitle record the last state the server accepted or returned, so autosave and export skip
 * unchanged work. _pendingSave survives a failed attempt so an unchanged retry resends the same
 * SaveId, and the Saving flag keeps saves from overlapping. For the band, EnsureBackingPlan caches
 * a plan keyed by settings and tempo, and DueBacking advances _backingThrough so each tick range
 * is handed out once per take; starting or stopping a take resets that position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Sounds.Backing;

namespace Veldetro.Core.Songs.Composition
{
    public sealed class CompositionSession
    {
        public const string RecordLabel = "Record";
        public const string StopLabel = "Stop";
        public const string UndoLabel = "Undo";
        public const string CountInLabel = "Count-in";
        public const string IdentifyLabel = "Identify chords";
        /// <summary>
        /// Minimum gap between autosave attempts, enforced by DueAutosave.
        /// </summary>
        public const double AutosaveSeconds = 5;

        public CompositionRecorder Recorder { get; } = new();
        public bool Identifying { get; set; } = true;
        public string? DraftId { get; set; }
        public uint Revision { get; set; }
        public bool Saving { get; private set; }
        public string Title { get; set; } = "";
        public BackingSettings BackingSettings { get; set; } = new();

        /// <summary>
        /// Cleared only on a successful save, so a failed or refused attempt is retried with the
        /// same SaveId while content, title and finalize stay the same.
        /// </summary>
        private CompositionSaveArgs? _pendingSave;
        private string? _savedHash;
        private string? _savedTitle;

        public async Task Autosave(IZContext context, DateTime now)
        {
            // DueAutosave stamps the time before the unchanged check below, so an unchanged
            // document still uses up the five-second slot.
            if (Saving || Recorder.Events.Count == 0 || !DueAutosave(now)) return;
            if (CryptographyUtils.ToChecksum(DocumentJson()) == _savedHash && Title == _savedTitle) return;
            await Save(context, false);
        }

        private string DocumentJson()
        {
            // A copy, so adding the live take's end leaves the recorder's own map untouched.
            var ends = new Dictionary<int, double>(Recorder.TakeEnds);
            // While recording, the current take has no stored end yet; it gets the later of
            // musical time and the latest event, so MusicalSeconds 12.5 with a last event at 11.0
            // gives 12.5.
            if (Recorder.Recording && Recorder.Events.Count > 0)
            {
                var take = Recorder.Events[Recorder.Events.Count - 1].Take;
                ends[take] = Math.Max(MusicalSeconds, Recorder.Events.Max(e => e.Seconds));
            }
            return ZJson.SerializeObject(new CompositionDocument { Settings = Recorder.Settings, Events = Recorder.Events, TakeEnds = ends });
        }

        public async Task<CompositionSaved?> Save(IZContext context, bool finalize = false)
        {
            // Returns null when a save is already running, when finalizing during a take, or when
            // nothing is recorded; && binds tighter than ||.
            if (Saving || finalize && Recorder.Recording || Recorder.Events.Count == 0) return null;
            Saving = true;
            try
            {
                var json = DocumentJson();
                var hash = CryptographyUtils.ToChecksum(json);
                if (_pendingSave == null || _pendingSave.Hash != hash || _pendingSave.Title != Title || _pendingSave.Finalize != finalize)
                {
                    // A Revision of 0 sends no ExpectedRevision, marking a draft never saved.
                    _pendingSave = new CompositionSaveArgs
                    {
                        ScoreId = DraftId,
                        ExpectedRevision = Revision == 0 ? null : Revision,
                        SaveId = Guid.NewGuid().ToString("N"),
                        EventsJson = json,
                        Hash = hash,
                        Title = Title,
                        Finalize = finalize,
                    };
                }
                var result = await context.BeginRequest<SongsMutation>().SaveComposition(_pendingSave).Execute();
                // Kinds arrive as enum names; Saved and Replay both adopt the server's id and
                // revision, while any other kind keeps the pending args and saved state and only
                // shows the reason.
                if (result.Kind == CompositionSaveKind.Saved.ToString()
                    || result.Kind == CompositionSaveKind.Replay.ToString())
                {
                    DraftId = result.ScoreId;
                    Revision = result.Revision;
                    _pendingSave = null;
                    _savedHash = hash;
                    _savedTitle = Title;
                    Notice = finalize ? "Your private piece is saved." : "Draft saved privately.";
                    if (finalize) Finalized();
                    else DraftSaved();
                }
                else Notice = result.Reason;
                return result;
            }
            finally { Saving = false; }
        }

        public async Task<bool> Load(IZContext context, string scoreId, uint? revision = null)
        {
            var saved = await context.BeginRequest<SongsQuery>().GetComposition(scoreId, revision).Execute();
            var document = ZJson.DeserializeObject<CompositionDocument>(saved.EventsJson ?? "");
            // A rejected document returns before DraftId, Revision and Title are touched.
            var capture = Restore(context, document);
            if (!capture.Accepted)
            {
                Notice = capture.Reason;
                return false;
            }
            DraftId = saved.ScoreId;
            Revision = saved.Revision;
            Title = saved.Title ?? "";
            // The stored body's checksum becomes the saved state that later DocumentJson checksums
            // are compared against.
            _savedHash = CryptographyUtils.ToChecksum(saved.EventsJson);
            _savedTitle = Title;
            return true;
        }

        public async Task<CompositionExport?> Export(IZContext context, CompositionFormat format)
        {
            if (Recorder.Recording) return null;
            // Saves first when there is no draft yet or when content or title changed since the
            // last save; the export then asks for DraftId at the current Revision.
            if (DraftId == null || CryptographyUtils.ToChecksum(DocumentJson()) != _savedHash || Title != _savedTitle)
            {
                var saved = await Save(context, false);
                // A refused or skipped save aborts the export with null.
                if (saved == null || DraftId == null || saved.Kind != CompositionSaveKind.Saved.ToString() && saved.Kind != CompositionSaveKind.Replay.ToString()) return null;
            }
            return await context.BeginRequest<SongsMutation>().ExportComposition(DraftId, format, Revision).Execute();
        }

        /// <summary>
        /// saveFile reports whether the download started (true means "success", false means
        /// "cancelled"); a null export emits nothing, and any exception is logged as "failed" and
        /// rethrown.
        /// </summary>
        public async Task Download(IZContext context, CompositionFormat format, Func<CompositionExport, Task<bool>> saveFile)
        {
            try
            {
                var export = await Export(context, format);
                if (export == null) return;
                var start = await saveFile(export);
                ExportOutcome(format.ToString(), start ? "success" : "cancelled");
            }
            catch
            {
                ExportOutcome(format.ToString(), "failed");
                throw;
            }
        }

        public async Task<string?> SignupPath(IZContext context)
        {
            // Always tries a save first, so a signup link is only built for a stored draft;
            // DraftId "abc" at revision 2 gives
            // "/auth/signup?returnUrl=%2Ftools%2Fchord-finder%3Fdraft%3Dabc%26rev%3D2".
            var saved = await Save(context, false);
            if (saved == null || DraftId == null || saved.Kind != CompositionSaveKind.Saved.ToString() && saved.Kind != CompositionSaveKind.Replay.ToString()) return null;
            SignupPrompted();
            return "/auth/signup?returnUrl=" + Uri.EscapeDataString(ReturnPath);
        }

        public string ReturnPath => CompositionReturn.Path(DraftId, Revision);
        public string? Notice { get; set; }
        public CompositionScoreBuilder.Incremental? Builder { get; private set; }
        /// <summary>
        /// Time past the count-in, in seconds.
        /// </summary>
        public double MusicalSeconds { get; private set; }
        public int CountInBeat { get; private set; }
        private DateTime _lastAutosave = DateTime.MinValue;

        public CompositionCapture Restore(IZContext context, CompositionDocument document)
        {
            var capture = Recorder.Restore(context, document);
            if (!capture.Accepted) return capture;
            // The latest of all event times and take ends, or 0 when both are empty.
            MusicalSeconds = Recorder.Events.Select(e => e.Seconds).Concat(Recorder.TakeEnds.Values).DefaultIfEmpty(0).Max();
            Builder = new(context, Recorder);
            // A fresh builder is brought up to the last event as a stopped take, so the restored
            // score is complete.
            Builder.Update(Recorder.Events.Select(e => e.Seconds).DefaultIfEmpty(0).Max(), stopped: true);
            CountInBeat = 0;
            Notice = null;
            // Resets the autosave clock so the next autosave after a restore is not held back.
            _lastAutosave = DateTime.MinValue;
            return capture;
        }

        public bool UpdateScore(IZContext context, double elapsed, bool force = false)
        {
            // At the capture limit the take is clamped and stopped; a musical length under 600
            // seconds means the measure cap was reached first, as a 490-second end with a
            // 10-second count-in gives 480.
            if (Recorder.Recording && elapsed >= Recorder.CaptureEndSeconds)
            {
                elapsed = Recorder.CaptureEndSeconds;
                Notice = Recorder.CaptureEndSeconds - Recorder.CountInSeconds() < 600 ? "256 measures is the limit for one take. Recording stopped." : "10 minutes is the limit for one take. Recording stopped.";
                Recorder.Stop(elapsed); force = true;
            }
            MusicalSeconds = Math.Max(0, elapsed - Recorder.CountInSeconds());
            // A 1-based beat during the count-in, else 0, with a tempo of 0 or less read as 120;
            // at 120 bpm, 1.2 seconds gives 2.4, which becomes beat 3.
            CountInBeat = Recorder.Recording && elapsed < Recorder.CountInSeconds() ? (int)(elapsed * (Recorder.Settings.Bpm <= 0 ? 120 : Recorder.Settings.Bpm) / 60) + 1 : 0;
            // Unless forced, skips rebuilding when Layout reports nothing at this time.
            if (!force && Recorder.Layout(elapsed, 0).Count == 0) return false;
            if (Builder == null) Builder = new(context, Recorder);
            return Builder.Update(MusicalSeconds, stopped: !Recorder.Recording);
        }

        public void ShowCapture(CompositionCapture result)
        {
            if (result.Reason != null) Notice = result.Reason;
        }

        /// <summary>
        /// Scores use 128 ticks per beat, so a tick becomes beat * 60 / (bpm * 128) seconds; at 120
        /// bpm, tick 256 is 1.0 second.
        /// </summary>
        public IReadOnlyList<CompositionPlaybackEvent> GetPlayback()
        {
            var events = new List<CompositionPlaybackEvent>();
            if (Builder == null) return events;
            var bpm = Recorder.Settings.Bpm <= 0 ? 120 : Recorder.Settings.Bpm;
            // Finds the performed note behind each notated one by pitch, start and length; queues
            // in start order match duplicates one by one.
            var held = Builder.Performance.GroupBy(note => (note.Semitone, note.BeatNumber, note.BeatDuration)).ToDictionary(group => group.Key, group => new Queue<CompositionPerformanceNote>(group.OrderBy(note => note.StartSeconds)));
            // Only the first part is read, in order of start tick.
            foreach (var note in Builder.Score!.Parts[0].Staves.SelectMany(staff => staff.Measures).SelectMany(measure => measure.Marks).SelectMany(mark => mark.Notes).OrderBy(n => n.BeatNumber))
            {
                // Rests and tie continuations are skipped; the head of a tie chain sounds for the
                // whole chain.
                if (note.Pitch == null || note.PrevTiedNote != null) continue;
                var end = note;
                while (end.NextTiedNote != null) end = end.NextTiedNote;
                var semitone = note.Pitch.ToSemitoneNumber();
                double tail = 0;
                byte velocity = 100;
                // The key's length runs from the head to the end of the last tied note; a match
                // supplies the velocity and any release tail beyond the notation, and otherwise
                // velocity 100 with no tail is used.
                if (held.TryGetValue((semitone, note.BeatNumber, end.BeatNumber + end.BeatDuration - note.BeatNumber), out var contributors) && contributors.Count > 0)
                {
                    var contributor = contributors.Dequeue();
                    tail = Math.Max(0, contributor.SoundingEndSeconds - contributor.NotationEndSeconds);
                    velocity = contributor.Velocity;
                }
                // Releases sort before presses at the same time, so a repeated pitch cannot lose its opening event.
                events.Add(new() { Seconds = note.BeatNumber * 60d / (bpm * 128), Semitone = semitone, Down = true, Velocity = velocity });
                events.Add(new() { Seconds = (end.BeatNumber + end.BeatDuration) * 60d / (bpm * 128) + tail, Semitone = semitone });
            }
            return events.OrderBy(e => e.Seconds).ThenBy(e => e.Down).ToArray();
        }

        public bool StartRecording()
        {
            if (Recorder.Recording) return false;
            var result = Recorder.Start();
            Notice = result.Reason;
            if (!result.Accepted) return false;
            // Clears the band position so a new take starts its backing from tick 0.
            _backingThrough = -1;
            Capture();
            return true;
        }

        public void StopRecording(double? elapsed = null)
        {
            Recorder.Stop(elapsed);
            _backingThrough = -1;
        }

        public CompositionBacking? Backing => CompositionBacking.For(Recorder.Settings);
        public BackingPlan? BackingPlan { get; private set; }
        private long _backingThrough = -1;

        public bool ChooseBacking(string progressionId, string styleId)
        {
            // Settings are locked once anything is recorded, since recorded events depend on them.
            if (Recorder.Recording || Recorder.Events.Count > 0)
            {
                Notice = "Stop and undo before changing settings.";
                return false;
            }
            Recorder.Settings.ProgressionId = progressionId;
            Recorder.Settings.StyleId = styleId;
            // The settings are applied and true is returned whatever ValidateSettings reports; its
            // message, or null, becomes the notice.
            Notice = CompositionLimits.ValidateSettings(Recorder.Settings);
            return true;
        }

        /// <summary>
        /// Passes the plan's roles, or an empty string when there is no plan.
        /// </summary>
        public void BackingPreferencesChanged(IZContext context, TuneAnalytics events) { BackingSettings.EmitChange(events, EnsureBackingPlan(context)?.Roles ?? ""); }

        public IReadOnlyList<BackingHit> DueBacking(IZContext context, double elapsed)
        {
            var composition = Backing;
            var plan = EnsureBackingPlan(context);
            if (!Recorder.Recording || composition == null || plan == null) return Array.Empty<BackingHit>();
            var musical = elapsed - Recorder.CountInSeconds();
            if (musical < 0 || plan.Voices.Count == 0) return Array.Empty<BackingHit>();
            // Current tick, using the tempo cached in _backingFor by EnsureBackingPlan above; at
            // 120 bpm, 2.5 musical seconds is tick 640.
            var now = (long)(musical * _backingFor.bpm / 60 * 128);
            var cycle = composition.CycleBeats;
            var time = plan.Voices[0].Part.GetTempo(0);
            var due = new List<BackingHit>();
            var covered = _backingThrough;
            // Walks each backing cycle from the one holding the last covered tick up to now, with
            // windows measured from the cycle start; with a 512-tick cycle and now 640, a fresh
            // take gets (-1, 511] and (-1, 128], and a later call at 700 gets (128, 188].
            for (long bar = covered < 0 ? 0 : covered / cycle; bar <= now / cycle; bar++)
            {
                var offset = bar * cycle;
                var from = Math.Max(covered, offset - 1) - offset;
                var to = Math.Min(now, offset + cycle - 1) - offset;
                // Empty windows are skipped.
                if (to > from) due.AddRange(BackingSequencer.Due(plan, from, to, time));
            }
            _backingThrough = now;
            // Marks the band as sounding so ReleaseBand can report it once after the take stops.
            if (due.Count > 0) _bandSounding = true;
            return due;
        }

        private bool _bandSounding;
        /// <summary>
        /// Program, style, fifths and tempo the cached plan was built for.
        /// </summary>
        private (string prog, string style, int fifths, double bpm) _backingFor;

        /// <summary>True once after a take stops while the band was sounding.</summary>
        public bool ReleaseBand()
        {
            if (Recorder.Recording || !_bandSounding) return false;
            _bandSounding = false;
            return true;
        }

        public BackingPlan? EnsureBackingPlan(IZContext context)
        {
            var composition = Backing;
            // Settings without a backing also clear any cached plan.
            if (composition == null) return BackingPlan = null;
            var bpm = Recorder.Settings.Bpm <= 0 ? 120 : Recorder.Settings.Bpm;
            var key = (Recorder.Settings.ProgressionId, Recorder.Settings.StyleId, Recorder.Settings.Fifths, bpm);
            // Rebuilds when there is no plan, when the progression, style, key or normalized tempo
            // changed, or when the plan's settings no longer match BackingSettings.
            if (BackingPlan == null || _backingFor != key || !BackingPlan.Settings.Matches(BackingSettings))
            {
                BackingPlan = composition.Plan(context, bpm, BackingSettings);
                _backingFor = key;
            }
            return BackingPlan;
        }
        public void ToggleIdentification() => Identifying = !Identifying;

        public void Capture() => Veldetro.Core.Analytics.TuneAnalytics.Emit("composition_capture", new CompositionEventParams());
        public void DraftSaved() => Veldetro.Core.Analytics.TuneAnalytics.Emit("composition_draft_saved", new CompositionEventParams { Outcome = "saved" });
        public void SignupPrompted() => Veldetro.Core.Analytics.TuneAnalytics.Emit("composition_signup_prompted", new CompositionEventParams { Outcome = "prompted" });
        public void Finalized() => Veldetro.Core.Analytics.TuneAnalytics.Emit("composition_finalized", new CompositionEventParams { Outcome = "finalized" });
        public void ExportOutcome(string format, string outcome) => Veldetro.Core.Analytics.TuneAnalytics.Emit("composition_export", new CompositionEventParams { Format = format, Outcome = outcome });

        public bool DueAutosave(DateTime now)
        {
            // Returns true at most once per five seconds and stamps only when it does; the first
            // call is always due because the clock starts at DateTime.MinValue.
            if (now - _lastAutosave < TimeSpan.FromSeconds(AutosaveSeconds)) return false;
            _lastAutosave = now;
            return true;
        }

        /// <summary>Clears the autosave rate limit so the next autosave is not held back.</summary>
        public void FlushBeforeSignup() => _lastAutosave = DateTime.MinValue;
    }
}
