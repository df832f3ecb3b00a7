/*
 * Converts beat numbers to seconds and back by walking tempo changes in beat order, summing each
 * tempo's time up to the next change. Both conversions use GetTempos, so they share one sorted
 * list and one fallback tempo.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Time
{
    /// <summary>
    /// Each tempo rules from its own beat up to the next tempo's beat; beats before the first
    /// tempo go at the first tempo's rate, and with no tempo at all the default tempo applies.
    /// </summary>
    public static class BeatToTime
    {
        private static List<ScoreTempo> GetTempos(IBeatToTime timer)
        {
            // Sorts into a new list, leaving timer.Tempos as it was; a null list counts as empty.
            var tempos = timer.Tempos?.OrderBy(t => t.BeatNumber).ToList() ?? new List<ScoreTempo>();
            // A default ScoreTempo stands in when there is none, so tempos[0] always exists.
            if (tempos.Count == 0) tempos.Add(new ScoreTempo());
            return tempos;
        }

        public static ScoreTempo GetTempoAtBeatNumber(this IBeatToTime timer, long beatNumber)
        {
            var tempos = GetTempos(timer);
            return tempos.LastOrDefault(t => t.BeatNumber <= beatNumber) ?? tempos[0];
        }

        public static decimal GetTimeOfBeatNumber(this IBeatToTime timer, long beatNumber)
        {
            var tempos = GetTempos(timer);
            decimal time = 0;
            long from = 0;
            var current = tempos[0];
            foreach (var next in tempos.Skip(1))
            {
                // Stops at the first change at or after the target beat, so the last stretch is
                // timed at the tempo then in force.
                if (next.BeatNumber >= beatNumber) break;
                time += current.GetTimeDuration(next.BeatNumber - from);
                from = next.BeatNumber;
                current = next;
            }

            return time + current.GetTimeDuration(beatNumber - from);
        }

        public static long GetBeatAtTime(this IBeatToTime timer, decimal time)
        {
            var tempos = GetTempos(timer);
            decimal elapsed = 0;
            long from = 0;
            var current = tempos[0];
            foreach (var next in tempos.Skip(1))
            {
                var end = elapsed + current.GetTimeDuration(next.BeatNumber - from);
                // Stops only when a change starts after the target time; a time landing exactly on
                // a change uses the new tempo.
                if (end > time) break;
                elapsed = end;
                from = next.BeatNumber;
                current = next;
            }

            return from + current.GetBeatNumber(time - elapsed);
        }
    }
}
