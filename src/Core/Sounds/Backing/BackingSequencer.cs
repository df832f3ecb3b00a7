using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Sounds.Backing
{
    public static class BackingSequencer
    {
        public const long TicksPerBeat = 128;
        public const int FullVelocity = 100;

        /// <summary>
        /// The notes of the plan's voices that start after tick from and up to tick to (128 a
        /// beat), in tick order. Rests and the tied-on halves of notes do not sound; velocity
        /// follows the plan's volume.
        /// </summary>
        public static IEnumerable<BackingHit> Due(BackingPlan plan, long from, long to, ScoreTempo time)
        {
            var velocity = (byte) Math.Clamp((int) Math.Round(FullVelocity * plan.Settings.Volume), 1, 127);
            var hits = new List<BackingHit>();
            foreach (var voice in plan.Voices)
            {
                var divisions = Math.Max(1, voice.Part.GetTempo(0).Divisions);
                foreach (var note in voice.Part.Staves.SelectMany(s => s.Notes))
                {
                    if (note.Flags.HasFlag(NoteFlag.Rest) || note.Flags.HasFlag(NoteFlag.TieStop) || note.Pitch == null)
                        continue;
                    var tick = note.BeatNumber * TicksPerBeat / divisions;
                    if (tick <= from || tick > to)
                        continue;
                    var seconds = (double) time.GetTimeDuration(note.BeatDuration * time.Divisions / divisions);
                    hits.Add(new BackingHit(voice, tick, (byte) Math.Clamp((int) note.Pitch.ToSemitoneNumber(), 0, 127), velocity, seconds));
                }
            }

            return hits.OrderBy(h => h.Tick);
        }
    }
}
