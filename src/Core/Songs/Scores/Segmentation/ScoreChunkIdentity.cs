/*
 * Restores each in-memory chunk's playable index from persisted rows matched by chunk id, and
 * keeps a process-wide set of score ids that are refused generated challenge updates. ResolveAsync
 * first lifts any block on the scores it is given. It then loads persisted chunks for their
 * segments in sorted batches under a row ceiling, copies nonzero persisted indexes onto matching
 * chunks, and checks each part for distinct structures that share an index. A read over the
 * ceiling, or a read that throws, blocks every given score; a collision blocks only the affected
 * scores. The blocked set is only touched under one lock, and AllowsChallengeUpdates reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.WebPages.Seed;
namespace Veldetro.Core.Songs.Scores.Segmentation
{
    /// <summary>
    ///     A <see cref="ScoreChunk.PlayableIndex" /> is read back from the persisted graph rather than recomputed.
    ///     Scores whose persisted identities cannot be verified are blocked from generated challenge updates.
    /// </summary>
    public static class ScoreChunkIdentity
    {
        /// <summary>
        ///     The persisted read stops here.
        /// </summary>
        public const int MaxChunkRows = 20000;

        /// <summary>
        ///     Segment ids are queried in batches of this size.
        /// </summary>
        public const int PageSize = 500;

        public const string TruncatedFinding =
            "persisted chunk identity read hit the safety ceiling before exhaustion; generated challenge updates were skipped";

        public const string ReadFailedFinding =
            "persisted chunk identities could not be read; generated challenge updates were skipped";

        public const string AmbiguousFinding =
            "two different chunks of one part share a playable index; generated challenge updates were skipped";

        /// <summary>
        /// Guards Blocked; both are static, so blocks made by one resolution are seen by every
        /// caller in the process.
        /// </summary>
        private static readonly object Gate = new object();
        private static readonly HashSet<string> Blocked = new HashSet<string>(StringComparer.Ordinal);

        public static bool AllowsChallengeUpdates(string scoreId)
        {
            // Null or empty ids are never added to the set, so they always pass.
            if (string.IsNullOrEmpty(scoreId)) return true;
            lock (Gate)
            {
                return !Blocked.Contains(scoreId);
            }
        }

        /// <summary>
        /// Clears blocks for all scores, not only those of one resolution.
        /// </summary>
        internal static void Reset()
        {
            lock (Gate)
            {
                Blocked.Clear();
            }
        }

        internal static void BlockScores(IEnumerable<string> scoreIds)
        {
            lock (Gate)
            {
                foreach (var id in scoreIds)
                {
                    if (!string.IsNullOrEmpty(id)) Blocked.Add(id);
                }
            }
        }

        private static void UnblockScores(IEnumerable<string> scoreIds)
        {
            lock (Gate)
            {
                foreach (var id in scoreIds)
                {
                    Blocked.Remove(id);
                }
            }
        }

        public static Task<ScoreChunkIdentityResult> ResolveAsync(IZContext context, IReadOnlyList<Score> scores)
        {
            return ResolveAsync(context, scores, MaxChunkRows);
        }

        internal static async Task<ScoreChunkIdentityResult> ResolveAsync(IZContext context, IReadOnlyList<Score> scores,
            int maxRows)
        {
            // Ordinal, de-duplicated, non-empty ids; this list drives unblocking, failure blocking
            // and the blocked ids reported back.
            var scoreIds = scores.Select(s => s.Id).Where(id => !string.IsNullOrEmpty(id)).Distinct(StringComparer.Ordinal)
                .ToList();
            // A fresh resolution of the same songs supersedes an earlier incomplete one.
            UnblockScores(scoreIds);

            var parts = scores.SelectMany(s => s.Parts).ToList();
            var chunks = parts.SelectMany(p => p.Segments).SelectMany(s => s.Chunks).ToList();
            // With no chunks the scores stay unblocked and the result is complete with zero rows.
            if (chunks.Count == 0)
                return ScoreChunkIdentityResult.Complete(0, 0);

            // Ordinal sorting makes the batch boundaries deterministic for the same set of
            // segments.
            var segmentIds =
                chunks.Select(c => c.SegmentId).Where(id => !string.IsNullOrEmpty(id))
                    .Distinct(StringComparer.Ordinal).OrderBy(id => id, StringComparer.Ordinal)
                    .ToList();
            var persisted = new List<ScoreChunk>();
            try
            {
                // Null means the ceiling was exceeded; a thrown exception is caught below and
                // blocks the same scores, with a different finding.
                var loaded = await LoadPersistedAsync(context, segmentIds, maxRows);
                if (loaded == null)
                {
                    // A graph larger than the ceiling cannot be verified, so nothing is renamed on a guess.
                    return Fail(context, scoreIds, 0, TruncatedFinding, null);
                }

                persisted = loaded;
            }
            catch (Exception e)
            {
                return Fail(context, scoreIds, 0, ReadFailedFinding, e);
            }

            var persistedIndex = new Dictionary<string, long>(StringComparer.Ordinal);
            foreach (var row in persisted)
            {
                // A persisted index of zero is treated as absent, so that chunk keeps its
                // in-memory index; a repeated row id overwrites the earlier one.
                if (row.PlayableIndex != 0) persistedIndex[row.Id] = row.PlayableIndex;
            }

            // Counts only chunks whose index actually changed: a chunk at 7 whose row says 9
            // becomes 9 and counts once, while one already at 9 is not counted.
            var corrected = 0;
            foreach (var chunk in chunks)
            {
                long expected;
                if (!persistedIndex.TryGetValue(chunk.Id, out expected)) continue;
                if (chunk.PlayableIndex == expected) continue;
                chunk.PlayableIndex = expected;
                corrected++;
            }

            // Runs after the restore, so collisions are judged on the persisted indexes.
            var ambiguous = ReportCollisions(parts);
            if (ambiguous.Count > 0)
            {
                // A score with an ambiguous part is not offered for generated challenge updates.
                BlockScores(ambiguous);
                SeedHealth.Report(nameof(ScoreChunkIdentity), ambiguous[0], AmbiguousFinding);
                ZContexts.Warning(context.Log,
                    "[CHUNK-ID] {count} score(s) have ambiguous chunk indexes; generated challenge updates skipped",
                    ambiguous.Count);
            }

            // Reads the shared set again rather than reusing the ambiguous list, so the result
            // reflects every block on these scores at this moment.
            var blocked = BlockedOf(scoreIds);
            ZContexts.Information(context.Log,
                "[CHUNK-ID] reconciled {parts} parts: {kept} of {total} chunks kept their persisted identity ({rows} rows)",
                parts.Count, corrected, chunks.Count, persisted.Count);
            if (blocked.Count > 0)
                return new ScoreChunkIdentityResult(false, blocked, persisted.Count, corrected, AmbiguousFinding);
            return ScoreChunkIdentityResult.Complete(persisted.Count, corrected);
        }

        private static ScoreChunkIdentityResult Fail(IZContext context, List<string> scoreIds, int persistedRows,
            string finding, Exception e)
        {
            // Every score in this call is blocked, because none of its chunks could be checked
            // against the persisted graph.
            BlockScores(scoreIds);
            if (e != null)
                SeedHealth.Report(nameof(ScoreChunkIdentity), null, e);
            else
                SeedHealth.Report(nameof(ScoreChunkIdentity), null, finding);
            ZContexts.Warning(context.Log, "[CHUNK-ID] {finding}", finding);
            return ScoreChunkIdentityResult.Incomplete(BlockedOf(scoreIds), persistedRows, finding);
        }

        private static List<string> BlockedOf(List<string> scoreIds)
        {
            lock (Gate)
            {
                return scoreIds.Where(id => Blocked.Contains(id)).ToList();
            }
        }

        private static async Task<List<ScoreChunk>> LoadPersistedAsync(IZContext context, List<string> segmentIds,
            int maxRows)
        {
            var chunks = new List<ScoreChunk>();
            // Returns an empty list rather than null, so the caller treats this as a complete read
            // with nothing to restore.
            if (segmentIds.Count == 0 || maxRows <= 0) return chunks;

            foreach (var batch in BatchSegmentIds(segmentIds, PageSize))
            {
                var query = context.QueryFor<ScoreChunk>(null, DataModelTracking.Full);
                query = query.Filter(c => batch.Contains(c.SegmentId));
                // Asking for one row more than the ceiling shows whether a batch overflowed: with
                // a ceiling of 20000, a 20001-row result means the batch alone is too large.
                query = query.OrderBy(c => c.SegmentId).ThenBy(c => c.Id)
                    .AsZQueryable(((IZQueryable)query).QueryProvider)
                    .Limit(maxRows + 1);

                var rows = await query.LoadDataModelsAsync();
                // Also enforces the ceiling across batches: with 15000 rows already kept and a
                // 6000-row batch, the total of 21000 exceeds 20000 and the whole read is
                // abandoned.
                if (rows.Count > maxRows || chunks.Count + rows.Count > maxRows)
                {
                    return null;
                }

                chunks.AddRange(rows);
            }

            return chunks;
        }

        internal static IEnumerable<List<string>> BatchSegmentIds(IReadOnlyList<string> ids, int size)
        {
            // A non-positive size falls back to PageSize, so the loop cannot stall on a zero step.
            if (size <= 0) size = PageSize;
            for (var i = 0; i < ids.Count; i += size)
            {
                // The last batch takes only what remains: 1203 ids at size 500 give batches of
                // 500, 500 and 203.
                var take = Math.Min(size, ids.Count - i);
                var batch = new List<string>(take);
                for (var j = 0; j < take; j++) batch.Add(ids[i + j]);
                yield return batch;
            }
        }

        /// <summary>
        ///     Two different chunks of one part that carry the same playable index cannot be told apart. Each
        ///     such collision is reported once and its score is returned; the playable graph is left untouched.
        /// </summary>
        private static List<string> ReportCollisions(IReadOnlyList<ScorePart> parts)
        {
            // The list keeps scores in the order they are first found; the set stops a score from
            // being added twice across its parts.
            var blocked = new List<string>();
            var scoreBlocked = new HashSet<string>(StringComparer.Ordinal);
            foreach (var part in parts)
            {
                // Both maps are per part, so the same index in two different parts is never a
                // collision.
                var keyByIndex = new Dictionary<long, string>();
                var reported = new HashSet<long>();
                foreach (var chunk in part.Segments.SelectMany(s => s.Chunks))
                {
                    // Chunks without marks are not considered for collisions.
                    if (!chunk.Marks.Any()) continue;
                    var key = chunk.GetStructuralKey();
                    string existing;
                    if (!keyByIndex.TryGetValue(chunk.PlayableIndex, out existing))
                    {
                        keyByIndex[chunk.PlayableIndex] = key;
                        continue;
                    }

                    // An identical repeat of one chunk is the same structure twice; it is not the collision.
                    if (existing == key) continue;
                    // Only the first clash at a given index in a part is reported, however many
                    // further chunks share it.
                    if (!reported.Add(chunk.PlayableIndex)) continue;

                    SeedHealth.Report(nameof(ScoreChunkIdentity), chunk.PlayableId,
                        "two different chunks of " + part.GetScoreUuid() + " carry playable index " +
                        chunk.PlayableIndex +
                        "; the graph is retained unchanged and needs a reviewed mapping before either is renamed (DraneNo/Songs/Scores/Playables/PlayableSignature)");
                    var scoreId = part.ScoreId;
                    // A collision under an empty score id is still reported to SeedHealth but
                    // blocks no score.
                    if (!string.IsNullOrEmpty(scoreId) && scoreBlocked.Add(scoreId))
                        blocked.Add(scoreId);
                }
            }

            return blocked;
        }
    }
}
