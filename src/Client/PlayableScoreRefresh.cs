/*
 * Returns a score that has playable notation for one instrument, reusing the given score when it
 * already does. Otherwise one refresh per score id and instrument is shared by concurrent callers.
 * The cache callback runs only for a refreshed score that passes the check.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Client {
    // Shares one in-flight refresh per score/instrument. Failure leaves the caller's Score untouched.
    internal sealed class PlayableScoreRefresh {
        private readonly Dictionary<string, ZTask<Score>> _inFlight = new();

        public ZTask<Score> Load(Score score, InstrumentType instrument, Func<ZTask<Score>> refresh, Action<Score> cache) {
            if (score.HasPlayableGraph(instrument)) return ZTask<Score>.FromResult(score);
            var key = $"{score.Id}/{instrument}";
            if (_inFlight.TryGetValue(key, out var pending)) return pending;
            ZTask<Score> attempt;
            // A synchronous throw becomes a faulted task and is never registered as in flight.
            try { attempt = refresh(); }
            catch (Exception error) { return ZTask<Score>.FromException(error); }
            var task = Complete(key, score, instrument, attempt, cache).Preserve();
            _inFlight.Add(key, task);
            return task;
        }

        private async ZTask<Score> Complete(string key, Score score, InstrumentType instrument, ZTask<Score> pending, Action<Score> cache) {
            try {
                // Yielding makes the removal in finally run after Load has added the key; an
                // already finished refresh would otherwise be removed first and then stay in the
                // dictionary.
                await ZTask.Yield();
                var refreshed = await pending;
                if (!refreshed.HasPlayableGraph(instrument)) throw new InvalidOperationException($"Score {score.Id} does not contain playable {instrument} notation");
                cache(refreshed);
                return refreshed;
            }
            finally { _inFlight.Remove(key); }
        }
    }
}
