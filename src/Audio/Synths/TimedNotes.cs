/*
 * Tracks notes pressed on a synthesizer, each with a release deadline on a private stopwatch. Play
 * presses the note and then awaits the note's completion source. Update, cancellation and
 * ReleaseAll all go through Release, which removes the entry under the list lock, sends the
 * note-off and completes the source, so a Play task ends when its note stops. Update must be
 * called regularly, because a note is released only at the first Update after its deadline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace Audio.Synths
{
    /// <summary>
    /// Notes pressed on a synthesizer for a set time: each is released by Update once its time is
    /// up, when its caller's token is cancelled, or by ReleaseAll.
    /// </summary>
    internal class TimedNotes
    {
        private sealed class Held
        {
            public int Semitone;
            public long ReleaseAt;
            public UniTaskCompletionSource<bool> Done = new();
        }

        private readonly Synthesizer _synth;
        private readonly List<Held> _held = new();
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        public TimedNotes(Synthesizer synth)
        {
            _synth = synth;
        }

        public async UniTask Play(int semitone, TimeSpan duration, int velocity, CancellationToken ct)
        {
            if (ct.IsCancellationRequested) return;
            // A duration shorter than the synthesizer's minimum press is lengthened to that
            // minimum.
            var ms = Math.Max(Synthesizer.MinPressMilliseconds, (long)duration.TotalMilliseconds);
            var held = new Held { Semitone = semitone, ReleaseAt = _clock.ElapsedMilliseconds + ms };
            lock (_held)
            {
                // A note already held on the same semitone is released before the new press, so
                // the old entry's deadline cannot cut off the new note.
                Release(_held.FindAll(h => h.Semitone == semitone));
                _held.Add(held);
            }
            _synth.PressNote(semitone, 0, velocity);
            using (ct.Register(() => { lock (_held) Release(new List<Held> { held }); }))
                await held.Done.Task;
        }

        public UniTask Update()
        {
            lock (_held)
            {
                var now = _clock.ElapsedMilliseconds;
                Release(_held.FindAll(h => h.ReleaseAt <= now));
            }
            return UniTask.CompletedTask;
        }

        public void ReleaseAll()
        {
            lock (_held) Release(new List<Held>(_held));
        }

        private void Release(List<Held> notes)
        {
            foreach (var held in notes)
            {
                // An entry that was already released is skipped, so a note released twice sends
                // only one note-off.
                if (!_held.Remove(held)) continue;
                _synth.ReleaseNote(held.Semitone, 0);
                held.Done.TrySetResult(true);
            }
        }
    }
}
