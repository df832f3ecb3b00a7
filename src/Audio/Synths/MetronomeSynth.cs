using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace Audio.Synths
{
    /// <summary>
    /// Clicks of the metronome on the percussion synth: the General MIDI high wood block for an
    /// accent, the low wood block for a beat and the closed hi-hat for a subdivision.
    /// </summary>
    public class MetronomeSynth
    {
        public const int AccentNote = 76;
        public const int BeatNote = 77;
        public const int SubdivisionNote = 42;
        private static readonly TimeSpan ClickLength = TimeSpan.FromMilliseconds(80);
        private readonly TimedNotes _notes;

        public Synthesizer Synth { get; }

        public MetronomeSynth(Synthesizer synth)
        {
            Synth = synth;
            _notes = new TimedNotes(synth);
        }

        public UniTask Update() => _notes.Update();

        /// <summary>Plays one click; volume runs from 0 (silent) to 1.</summary>
        public UniTask PlayTick(bool accent, bool subdivision, double volume)
        {
            var note = subdivision ? SubdivisionNote : accent ? AccentNote : BeatNote;
            var velocity = (int)Math.Round(Math.Clamp(volume, 0, 1) * (accent && !subdivision ? 127 : subdivision ? 80 : 100));
            return velocity <= 0 ? UniTask.CompletedTask : _notes.Play(note, ClickLength, velocity, CancellationToken.None);
        }

        public UniTask PlayBeat(bool accent) => PlayTick(accent, false, 1);

        public void ScheduleBeats(double dspStart, IReadOnlyList<double> offsets) => Synth.ScheduleBeats(dspStart, offsets);

        public void CancelScheduledBeats() => Synth.CancelScheduledBeats();
    }
}
