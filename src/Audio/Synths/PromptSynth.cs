using System;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores;

namespace Audio.Synths
{
    /// <summary>
    /// Plays the notes a prompt asks for on the piano synth, each for its own length.
    /// </summary>
    public class PromptSynth
    {
        public const int DefaultVelocity = 100;
        private readonly TimedNotes _notes;

        public Synthesizer Synth { get; }

        public PromptSynth(Synthesizer synth)
        {
            Synth = synth;
            _notes = new TimedNotes(synth);
        }

        public UniTask Update() => _notes.Update();

        public void ReleaseAll() => _notes.ReleaseAll();

        public UniTask PlayMidiAsync(int semitone, TimeSpan duration, int velocity, CancellationToken ct) =>
            _notes.Play(semitone, duration, velocity, ct);

        /// <summary>Sounds the notes together, each held for its length at the tempo given; rests are skipped.</summary>
        public UniTask PlayNotesParallel(ScoreTempo tempo, CancellationToken ct, params Note[] notes) =>
            UniTask.WhenAll(notes.Where(n => n?.Pitch != null).Select(n =>
                PlayMidiAsync(n.Pitch.ToSemitoneNumber(), TimeSpan.FromSeconds((double)tempo.GetTimeDuration(n.BeatDuration)), DefaultVelocity, ct)));
    }
}
