/*
 * Records a performance as timed note, sustain and unsupported events grouped into numbered takes.
 * Times are stored in musical seconds, measured from the end of the count-in. Start opens a take,
 * and NoteOn, NoteOff, Pedal and Unsupported pass their events through Add for time and limit
 * checks. Stop records where the take ends, and Undo drops the most recent finished take. Restore
 * replaces all state from a saved document only after every check and a full score build succeed.
 * Settings set the count-in length and the ten-minute and 256-measure limits that capture and
 * restore share.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Serilog;

namespace Veldetro.Core.Songs.Composition
{
    /// <summary>
    /// Turns live MIDI-channel messages into a composition.
    ///
    /// Pure: no MIDI, no clocks, no Unity.  The view owns those and calls in
    /// with an absolute time; the return value says what happened and why.
    /// </summary>
    public sealed class CompositionRecorder
    {
        /// <summary>
        /// Id of the current or most recent take. It only grows, so an id freed by Undo is not used
        /// again, and Restore sets it to the highest saved id.
        /// </summary>
        private int _take;
        /// <summary>
        /// Keeps the count-in notice to one per take.
        /// </summary>
        private bool _countInNoted;
        /// <summary>
        /// Ids of finished takes; Undo removes them from the end, and after Restore they are sorted
        /// ascending.
        /// </summary>
        private readonly List<int> _takes = new List<int>();
        /// <summary>
        /// Negative infinity makes the first Layout call after a reset always publish.
        /// </summary>
        private double _lastLayout = double.NegativeInfinity;
        /// <summary>
        /// Latest musical time of any event in the current take, used as the take end when Stop
        /// gets no usable elapsed time.
        /// </summary>
        private double _lastEventSeconds;

        public CompositionSettings Settings { get; set; } = new CompositionSettings();
        public List<CompositionEvent> Events { get; } = new List<CompositionEvent>();
        public List<CompositionNotice> Notices { get; } = new List<CompositionNotice>();
        public Dictionary<int, double> TakeEnds { get; } = new Dictionary<int, double>();
        public bool Recording { get; private set; }

        public CompositionCapture Restore(IZContext context, CompositionDocument document)
        {
            // Every assignment to the recorder happens at the end, so a refused restore leaves the
            // current composition as it was.
            if (document?.Settings == null || document.Events == null || document.TakeEnds == null)
                return Refused("The recording document is incomplete.");
            var settings = new CompositionSettings
            {
                Bpm = document.Settings.Bpm,
                Numerator = document.Settings.Numerator,
                Denominator = document.Settings.Denominator,
                Fifths = document.Settings.Fifths,
                Quantize = document.Settings.Quantize,
                CountInMeasures = document.Settings.CountInMeasures,
                ProgressionId = document.Settings.ProgressionId,
                StyleId = document.Settings.StyleId,
            };
            // Checked before copying, so an oversized document is not walked.
            if (document.Events.Count > 10000 ||
                document.TakeEnds.Count > 10000)
                return Refused("10,000 events or takes is the limit for one composition.");

            var events = new List<CompositionEvent>(document.Events.Count);
            foreach (var saved in document.Events)
            {
                // Saved times are already musical, hence musicalTime true here, unlike in Add.
                var error = CompositionLimits.ValidateEvent(saved, musicalTime: true);
                if (error != null) return Refused(error);
                events.Add(new CompositionEvent
                {
                    Kind = saved.Kind, Seconds = saved.Seconds, Semitone = saved.Semitone,
                    Velocity = saved.Velocity, Control = saved.Control, Take = saved.Take
                });
            }

            // A new dictionary, so later edits to TakeEnds do not reach the document.
            var takeEnds = new Dictionary<int, double>(document.TakeEnds);
            // Every id found in either the events or the take ends, sorted ascending so the
            // highest becomes the current take id.
            var takes = events.Select(e => e.Take)
                .Concat(takeEnds.Keys).Distinct().OrderBy(id => id).ToList();
            // An id of int.MaxValue is refused because Start increments past the highest id.
            if (takes.Count > 10000 || takes.Any(id => id < 0 || id == int.MaxValue))
                return Refused("The recording take identity cannot be resumed.");
            var error2 = CompositionLimits.ValidateSettings(settings);
            if (error2 != null) return Refused(error2);
            // A throwaway recorder with the incoming settings, so the checks below use the saved
            // tempo and count-in rather than the current ones.
            var check = new CompositionRecorder { Settings = settings };
            foreach (var endSeconds in takeEnds.Values)
            {
                // Take ends are stored in musical seconds, but ValidateCaptureTime expects raw
                // seconds and subtracts the count-in, so the count-in is added back first.
                // Example: with a 2 s count-in, a saved end of 10 s is checked as 12 s, which maps
                // back to 10.
                error2 = CompositionLimits.ValidateTime(endSeconds)
                    ?? check.ValidateCaptureTime(endSeconds + check.CountInSeconds(), startsNote: false);
                if (error2 != null) return Refused(error2);
            }
            // The score build is the last check; only if it succeeds is any state replaced.
            var result = CompositionScoreBuilder.Build(context, events, settings, takeEnds);
            if (result.Refused != null) return Refused(result.Refused);
            Settings = settings;
            Events.Clear();
            Events.AddRange(events);
            TakeEnds.Clear();
            foreach (var end in takeEnds) TakeEnds.Add(end.Key, end.Value);
            _takes.Clear();
            _takes.AddRange(takes);
            _take = takes.Count == 0 ? 0 : takes[takes.Count - 1];
            Recording = false;
            Notices.Clear();
            _countInNoted = false;
            _lastLayout = double.NegativeInfinity;
            _lastEventSeconds = 0;
            return Accepted();
        }

        /// <returns>
        /// Whether recording is running.  Not a count: starting while already
        /// recording succeeds and starts nothing — read <see cref="Recording"/>
        /// for the state.
        /// </returns>
        public CompositionCapture Start()
        {
            // Settings are checked even while recording, so a settings change during a take can
            // make Start refuse.
            var error = CompositionLimits.ValidateSettings(Settings);
            if (error != null) return Refused(error);
            // A second Start while recording succeeds without advancing the take id.
            if (Recording) return Accepted();
            if (_takes.Count >= 10000)
                return Refused("10,000 takes is the limit for one composition. Undo a take before recording again.");
            // Keeps the increment below from overflowing.
            if (_take == int.MaxValue)
                return Refused("The recording take identity cannot be resumed.");
            _take++;
            Recording = true;
            _countInNoted = false;
            _lastEventSeconds = 0;
            _lastLayout = double.NegativeInfinity;
            return Accepted();
        }

        /// <summary>
        /// Ends the take even when it holds no events; such a take still gets an end time and
        /// counts toward the take limit.
        /// </summary>
        public void Stop(double? elapsedSeconds = null)
        {
            if (!Recording) return;
            Recording = false;
            // A valid elapsed time ends the take; otherwise the last event does.
            TakeEnds[_take] = elapsedSeconds is double end && ValidateCaptureTime(end, false) == null
                ? Musical(end) : _lastEventSeconds;
            _takes.Add(_take);
        }

        /// <summary>Removes the last take — a stop that was not wanted.</summary>
        public bool Undo()
        {
            // A running take is stopped first so that it is the one undone.
            if (Recording) Stop();
            if (_takes.Count == 0) return false;
            var take = _takes[_takes.Count - 1];
            _takes.RemoveAt(_takes.Count - 1);
            // _take is not lowered, so the next Start gets a fresh id.
            Events.RemoveAll(e => e.Take == take);
            TakeEnds.Remove(take);
            return true;
        }

        /// <summary>
        /// Seconds are raw time since Start, count-in included; Add converts them.
        /// </summary>
        public CompositionCapture NoteOn(short semitone, byte velocity, double seconds)
            => Add(new CompositionEvent
            {
                Kind = CompositionEventKind.NoteOn, Semitone = semitone, Velocity = velocity, Seconds = seconds
            });

        public CompositionCapture NoteOff(short semitone, double seconds)
            => Add(new CompositionEvent { Kind = CompositionEventKind.NoteOff, Semitone = semitone, Seconds = seconds });

        public CompositionCapture Pedal(byte control, double seconds)
            => Add(new CompositionEvent { Kind = CompositionEventKind.Sustain, Control = control, Seconds = seconds });

        /// <summary>
        /// Records input that is none of the things above as unsupported and
        /// adds a notice saying it was not written into the score.
        /// </summary>
        public CompositionCapture Unsupported(string message, double seconds)
        {
            // A refusal from Add passes through untouched, with no notice.
            var capture = Add(new CompositionEvent { Kind = CompositionEventKind.Unsupported, Seconds = seconds });
            if (!capture.Accepted) return capture;
            capture.Reason = string.IsNullOrEmpty(message) ? "Unsupported input was not written into the score." : message;
            // Added even when the time fell in the count-in and Add dropped the event; Musical
            // then clamps the notice time to 0.
            Notices.Add(new CompositionNotice
            {
                Code = "unsupported",
                Message = string.IsNullOrEmpty(message) ? "Unsupported input was not written into the score." : message,
                Seconds = Musical(seconds)
            });
            return capture;
        }

        /// <summary>
        /// Publishes the measure at most ten times a second; calls in between
        /// publish nothing.
        /// </summary>
        public List<long> Layout(double nowSeconds, long measureId)
        {
            // An invalid time publishes nothing and leaves the throttle unchanged.
            if (CompositionLimits.ValidateTime(nowSeconds) != null) return new List<long>();
            // Example: after publishing at 5.00, a call at 5.05 publishes nothing and one at 5.20
            // publishes. If time runs backward the difference is negative, so nothing publishes
            // until time passes the last publish by 0.1.
            if (nowSeconds - _lastLayout < 0.1) return new List<long>();
            _lastLayout = nowSeconds;
            return new List<long> { measureId };
        }

        private CompositionCapture Add(CompositionEvent e)
        {
            if (!Recording) return Refused("Press Record before playing.");
            // Raw time is validated before conversion. Only a note-on is refused exactly at the
            // 256-measure line; offs and pedal may end there.
            var error = ValidateCaptureTime(e.Seconds, e.Kind == CompositionEventKind.NoteOn)
                ?? CompositionLimits.ValidateEvent(e, false);
            if (error != null) return Refused(error);
            var seconds = Musical(e.Seconds);
            // Anything before the count-in ends is accepted but not stored, with one notice per
            // take.
            if (e.Seconds < CountInSeconds())
            {
                if (!_countInNoted)
                {
                    _countInNoted = true;
                    Notices.Add(new CompositionNotice
                    {
                        Code = "count-in", Message = "Count-in was not written into the score.", Seconds = 0
                    });
                }
                return Accepted();
            }
            // Counts every stored event, from all takes.
            if (Events.Count >= 10000)
                return Refused("10,000 events is the limit for one take.");
            e.Seconds = seconds;
            e.Take = _take;
            // Max keeps the end at the latest time even if events arrive out of order.
            _lastEventSeconds = System.Math.Max(_lastEventSeconds, seconds);
            Events.Add(e);
            return Accepted();
        }

        public double CountInSeconds()
        {
            // A negative count-in counts as none. A zero numerator or denominator falls back to 4,
            // and a bpm of zero or less to 120. Example: one measure of 4/4 at 120 bpm is 1 * 4 *
            // 1 * 60 / 120 = 2 s; 6/8 at 90 bpm is 6 * 0.5 * 60 / 90 = 2 s.
            var look = Settings.CountInMeasures < 0 ? 0 : Settings.CountInMeasures;
            if (look == 0) return 0;
            return (double)look * (Settings.Numerator == 0 ? 4 : Settings.Numerator)
                * (4.0 / (Settings.Denominator == 0 ? 4 : Settings.Denominator))
                * 60.0 / (Settings.Bpm <= 0 ? 120 : Settings.Bpm);
        }

        /// <summary>
        /// Where accepted time ends, from the tempo now: the count-in plus the
        /// lesser of ten minutes and 256 measures.
        /// See <see cref="ValidateCaptureTime"/>.
        /// </summary>
        public double CaptureEndSeconds
        {
            get
            {
                var bpm = Settings.Bpm <= 0 ? 120 : Settings.Bpm;
                var per = Settings.Numerator == 0 ? 4 : Settings.Numerator;
                var unit = Settings.Denominator == 0 ? 4 : Settings.Denominator;
                // Example: 4/4 at 120 bpm gives 256 measures * 2 s = 512 s, under the cap. At 60
                // bpm, 256 measures would take 1024 s, so 600 applies.
                return CountInSeconds() + System.Math.Min(
                    600.0,
                    256 * per * (4.0 / unit) * 60.0 / bpm);
            }
        }

        /// <summary>
        /// What a take is allowed to reach: a valid time inside the musical
        /// limits.  A note's own onset may not start at the measure limit;
        /// everything else may reach it.
        /// </summary>
        public string ValidateCaptureTime(double seconds, bool startsNote)
        {
            var settingsError = CompositionLimits.ValidateSettings(Settings)
                ?? CompositionLimits.ValidateTime(seconds);
            if (settingsError != null) return settingsError;
            // Limits apply to time after the count-in; anything before it maps to 0 and passes.
            var musical = Musical(seconds);
            if (musical > 600.0) return "10 minutes is the limit for one take.";
            // Fractional count of measures elapsed. Example: in 4/4 at 120, musical 512 s is
            // measure 256.0, so a note-on there is refused and a note-off is accepted, while 513 s
            // is refused for all events.
            var measure = MeasureOf(musical);
            if (measure > 256.0 ||
                (startsNote && measure == 256.0))
                return "256 measures is the limit for one take.";
            return null;
        }

        private double MeasureOf(double musicalSeconds)
        {
            var per = Settings.Numerator == 0 ? 4 : Settings.Numerator;
            var unit = Settings.Denominator == 0 ? 4 : Settings.Denominator;
            // beat holds the length of one measure in seconds, with the tempo counted in quarter
            // notes.
            var beat = per * (4.0 / unit) * 60.0 / (Settings.Bpm <= 0 ? 120 : Settings.Bpm);
            return beat <= 0 ? 0 : musicalSeconds / beat;
        }

        private double Musical(double seconds)
        {
            seconds -= CountInSeconds();
            // Clamping maps all count-in time to 0.
            return seconds < 0 ? 0 : seconds;
        }

        private static CompositionCapture Accepted() => new CompositionCapture { Accepted = true };

        private static CompositionCapture Refused(string reason)
            => new CompositionCapture { Accepted = false, Reason = reason };
    }
}
