/*
 * Builds a catalogue that ties each rhythm-training stage to the pattern id of its score's first
 * measure, and matches measures of another score part against that catalogue. Entries is filled
 * lazily by Build from the first song of the rhythm-training exercise seed and cached in a static
 * list. Reset drops the cache, so the next read of Entries rebuilds it. Match collects onsets in a
 * beat range, derives one pattern id per measure and returns the catalogue entries those ids hit.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Seeds.Exercises;

namespace Veldetro.Core.Grading.Exercises
{
    public static class RhythmCatalogue
    {
        /// <summary>
        /// Null until Entries is first read, and null again after Reset.
        /// </summary>
        private static List<RhythmCatalogueEntry> _entries;

        public static IReadOnlyList<RhythmCatalogueEntry> Entries
        {
            get
            {
                if (_entries == null)
                {
                    _entries = Build();
                }

                return _entries;
            }
        }

        public static void Reset()
        {
            _entries = null;
        }

        public static List<RhythmCatalogueEntry> Match(ScorePart part, long beatStart, long beatStop)
        {
            // Passing false means a range with more than RhythmOnsets.MaxOnsets attacks gives no
            // onsets, so Match returns an empty list instead of throwing.
            var onsets = RhythmOnsets.Collect(part, ScoreTempoBpm(part), beatStart, beatStop, false);
            var found = new List<RhythmCatalogueEntry>();
            var seen = new HashSet<string>();
            // Onsets arrive sorted by beat, so groups come out in ascending measure order and the
            // result keeps that order.
            foreach (var group in onsets.GroupBy(o => o.MeasureIndex))
            {
                var id = RhythmTrainingRound.PatternId(group.OrderBy(o => o.Beat).ToList());
                // An id already matched in an earlier measure is skipped, so a repeated pattern
                // yields its entry once.
                if (id.Length == 0 || !seen.Add(id)) continue;
                var entry = Entries.FirstOrDefault(e => e.PatternId == id);
                if (entry != null) found.Add(entry);
            }
            return found;
        }

        private static int ScoreTempoBpm(ScorePart part)
        {
            return 120;
        }

        private static List<RhythmCatalogueEntry> Build()
        {
            var entries = new List<RhythmCatalogueEntry>();
            var exercise = TuneLib.ExercisesSeed.RhythmTraining.Songs.FirstOrDefault();
            if (exercise == null) return entries;

            // Scores and stage ids are paired by position, stopping at the shorter list.
            for (var i = 0; i < exercise.Scores.Count && i < RhythmTrainingSeed.StageIds.Length; i++)
            {
                var score = exercise.Scores[i].Data;
                var part = score.Parts.FirstOrDefault();
                if (part == null) continue;
                // This overload throws when a stage score has more than MaxOnsets attacks, which
                // would abort Build. Only the lowest-numbered measure's onsets define the stage
                // pattern.
                var first = RhythmOnsets.Collect(part, 120)
                    .GroupBy(o => o.MeasureIndex).OrderBy(g => g.Key).FirstOrDefault();
                if (first == null) continue;
                var patternId = RhythmTrainingRound.PatternId(first.OrderBy(o => o.Beat).ToList());

                // Keeps up to 64 distinct positive playable indices, in chunk order.
                var starts = part.Segments.SelectMany(s => s.Chunks).Select(c => c.PlayableIndex)
                    .Where(p => p > 0).Distinct().Take(64).ToList();

                entries.Add(new RhythmCatalogueEntry(patternId, RhythmTrainingSeed.StageIds[i], score.Id, part.Id, starts));
            }

            return entries;
        }
    }
}
