using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Json;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Lessons.Seed
{
    //
    // Works out a lesson's total workload from the challenges of its steps.
    //
    // Each challenge's playable is resolved against the supplied or stored score rows, then the exercise
    // catalogue, and only then the committed score files.
    //
    public static class LessonWorkloadResolver
    {
        // Logs each playable that does not resolve so a scoreless lesson says why, rather than absorbing
        // it into a silent 0.
        public static decimal? ResolveSeconds(IZContext context, string pageId,
                                              string lessonDir, IReadOnlyList<string> stepIds)
        {
            return Report(context, pageId, Resolve(context, lessonDir, stepIds));
        }

        public static decimal? ResolveSeconds(IZContext context, string pageId, IEnumerable<LessonStep> steps)
        {
            return Report(context, pageId, Resolve(context, steps));
        }

        private static decimal? Report(IZContext context, string pageId, LessonWorkloadResult result)
        {
            // The same playable can be named by several steps; it is listed once in the warning.
            List<string> unresolved = result.Unresolved.Distinct(StringComparer.Ordinal).ToList();
            if (unresolved.Count > 0)
                ZContexts.Warning(context.Log,
                    "[SCHEMA] {page} has no courseWorkload: {playables} does not resolve",
                    pageId, string.Join(", ", unresolved));
            return result.Seconds;
        }

        // The steps are read from the local tree below the web page asset directory; the scores come
        // from the stored rows, the exercise catalogue or the committed files.
        public static LessonWorkloadResult Resolve(IZContext context, string lessonDir,
                                                   IReadOnlyList<string> stepIds)
        {
            string webPagesDir = WebPageSeed.GetWebPageAssetDirForContext(context);
            return Compute(context, webPagesDir, PendingSteps(context, webPagesDir, lessonDir, stepIds), null);
        }

        // A local page resolved against score graphs the caller has already loaded.
        internal static LessonWorkloadResult ResolveGraphs(IZContext context, string lessonDir,
                                                           IReadOnlyList<string> stepIds,
                                                           Dictionary<string, Score> stored)
        {
            string webPagesDir = WebPageSeed.GetWebPageAssetDirForContext(context);
            return Compute(context, webPagesDir, PendingSteps(context, webPagesDir, lessonDir, stepIds),
                           stored);
        }

        // Each operand resolved from its own step's schema.
        private static List<(LessonWorkloadChallenge Entry, PlayableIdentifier Id)>
            PendingSteps(IZContext context, string webPagesDir, string lessonDir,
                         IReadOnlyList<string> stepIds)
        {
            var pending = new List<(LessonWorkloadChallenge, PlayableIdentifier)>();
            foreach (string stepId in stepIds)
            {
                // An absolute step id is taken from the web page asset root rather than from the
                // lesson directory.
                string stepDir = LessonStub.IsAbsoluteStep(stepId)
                    ? Path.Combine(webPagesDir, stepId) : Path.Combine(lessonDir, stepId);
                LessonStepMeta step = ReadStep(context, stepDir);
                if (step == null)
                {
                    // An unreadable step schema adds no workload: surfaced as unresolved so logging and
                    // batch validation say why a scoreless lesson reads empty.
                    pending.Add((new LessonWorkloadChallenge { StepId = stepId, PlayableId = "step " + stepId }, null));
                    continue;
                }
                foreach (LessonChallengeMeta challenge in step.Challenges)
                    pending.Add(Pending(context, stepId, challenge.PlayableId, challenge.PassingLevel));
            }
            return pending;
        }

        public static LessonWorkloadResult Resolve(IZContext context, IEnumerable<LessonStep> steps)
        {
            return ResolveSteps(context, steps, null);
        }

        public static LessonWorkloadResult Resolve(IZContext context, IEnumerable<LessonStep> steps,
                                                   Dictionary<string, Score> released)
        {
            return ResolveSteps(context, steps, released);
        }

        // Each step's challenges are ordered by id (so reports are deterministic), each operand resolved
        // from its own step's schema.
        private static LessonWorkloadResult ResolveSteps(IZContext context, IEnumerable<LessonStep> steps,
                                                         Dictionary<string, Score> released)
        {
            var pending = new List<(LessonWorkloadChallenge, PlayableIdentifier)>();
            foreach (LessonStep step in steps)
                foreach (LessonChallenge challenge in step.Challenges.OrderBy(c => c.Id, StringComparer.Ordinal))
                    pending.Add(Pending(context, step.Id, challenge.PlayableId, challenge.PassingLevel));
            // A released map, even an empty one, is the complete score set: a missing part resolves to
            // no score instead of being loaded from elsewhere.
            return Compute(context, null, pending, released, onlySupplied: released != null);
        }

        private static (LessonWorkloadChallenge Entry, PlayableIdentifier Id) Pending(
            IZContext context, string stepId, string playableId, SkillLevel passingLevel)
        {
            var entry = new LessonWorkloadChallenge
            {
                StepId = stepId,
                PlayableId = playableId ?? "",
                PassingLevel = passingLevel
            };
            PlayableIdentifier id = null;
            // A malformed id leaves the entry with a null id instead of aborting the page; one bad
            // challenge costs only its own workload.
            try { id = new PlayableIdentifier(entry.PlayableId); }
            catch (Exception exc)
            {
                ZContexts.Warning(context.Log, exc, "[SCHEMA] invalid playable id {playable} in {step}",
                                  entry.PlayableId, stepId);
            }
            return (entry, id);
        }

        private static LessonWorkloadResult Compute(IZContext context, string webPagesDir,
                                                    List<(LessonWorkloadChallenge, PlayableIdentifier)> pending,
                                                    Dictionary<string, Score> stored, bool onlySupplied = false)
        {
            // Only ids that name a score part count as wanted; a null id or a bare score id adds
            // nothing to the fetch, so a page with no part ids makes no query at all.
            string[] wanted = pending.Select(p => p.Item2)
                                     .Where(p => p?.ScorePartId != null)
                                     .Select(p => p.ScoreId).Distinct(StringComparer.Ordinal).ToArray();
            // A non-null map, even an empty one, is used as given and never topped up from the
            // stored rows.
            if (stored == null)
                stored = LoadStored(context, wanted);

            var committed = new Dictionary<string, Score>(StringComparer.Ordinal);
            List<Score> exercises = null;

            var entries = new List<LessonWorkloadChallenge>(pending.Count);
            foreach ((LessonWorkloadChallenge entry, PlayableIdentifier id) in pending)
            {
                // A challenge whose id failed to parse, or names no part, is still added below
                // with no timer and no playable, so the workload can report it as unresolved.
                if (id?.ScorePartId != null)
                {
                    // A score that belongs to an exercise takes that exercise's kind.
                    ExerciseDefinition definition = LessonSightReading.DefinitionForScore(id.ScoreId);
                    if (definition != null)
                        entry.Kind = definition.Kind;

                    // Supplied or stored graphs first.
                    (ScorePart Part, IAmPlayable Playable)? hit = Find(stored?.GetValueOrDefault(id.ScoreId), id);
                    // A supplied map passes no fallback: a part it lacks is unavailable.
                    if (!onlySupplied)
                    {
                        // Order matters: the exercise catalogue is tried before the committed
                        // files, so an exercise score of the same id wins over a file on disk.
                        if (hit == null)
                            hit = Find(Exercise(context, id.ScoreId, ref exercises), id);
                        if (hit == null)
                            hit = Find(Committed(context, webPagesDir, id.ScoreId, committed), id);
                    }
                    // A part that exists but has no playable at the given index counts as a miss,
                    // so the next source is still tried.
                    if (hit.HasValue)
                    {
                        entry.Timer = hit.Value.Part;
                        entry.Playable = hit.Value.Playable;
                    }
                }
                entries.Add(entry);
            }
            return LessonWorkload.Compute(entries);
        }

        private static (ScorePart Part, IAmPlayable Playable)? Find(Score score, PlayableIdentifier id)
        {
            // Part ids are compared with ==, which for strings is ordinal and case-sensitive,
            // matching the ordinal keys of the score maps.
            ScorePart part = score?.Parts.FirstOrDefault(p => p.Id == id.ScorePartId);
            IAmPlayable playable = part == null ? null : GradingOptions.FindPlayable(part, id.PlayableIndex);
            return part != null && playable != null ? (part, playable) : ((ScorePart Part, IAmPlayable Playable)?)null;
        }

        // The score rows named by the wanted part ids: one short fetch for the whole page.
        private static Dictionary<string, Score> LoadStored(IZContext context, string[] wanted)
        {
            var stored = new Dictionary<string, Score>(StringComparer.Ordinal);
            // No wanted ids means no query is issued, and the empty map still counts as loaded, so
            // the query is never retried.
            if (wanted.Length == 0)
                return stored;
            List<Score> scores;
            try
            {
                // Every level of the graph (changes, segments, chunks, staves, measures, marks, notes)
                // is fetched with the score.
                scores =
                    DataModelLoader.LoadDataModelsAsync(
                        DataModelLoader.Limit(
                            ScoreFetcher.FetchParts(
                                ScoreFetcher.FetchParts(
                                    ScoreFetcher.FetchParts(
                                        DataModelLoader.FilterKeyIn(
                                            context.QueryFor<Score>(identityResolution:
                                                DataModelTracking.IdentityResolution),
                                            nameof(Score.Id), wanted))
                                    .ThenFetch(p => p.Changes))
                                .ThenFetch(p => p.Segments)
                                .ThenFetch(s => s.Chunks))
                            .ThenFetch(p => p.Staves)
                            .ThenFetch(s => s.Measures)
                            .ThenFetch(m => m.Marks)
                            .ThenFetch(m => m.Notes),
                            wanted.Length))
                        .ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception exc)
            {
                // The lesson falls back to the catalogue and the committed files, exactly as if no score
                // existed.
                ZContexts.Debug(context.Log,
                    "[SCHEMA] score rows unavailable; falling back to the catalogue and files: {err}",
                    exc.Message);
                // Returning the empty map, rather than null, lets Compute go on to the catalogue
                // and file fallbacks.
                return stored;
            }

            foreach (Score score in scores)
            {
                // Sort segments and measures back into beat order.
                foreach (ScorePart part in score.Parts)
                {
                    // The fetch guarantees no order for child rows; timing code reads segments and
                    // measures in beat order.
                    part.Segments.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
                    foreach (Staff staff in part.Staves)
                        staff.Measures.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
                }
                // Parents are assigned only after sorting, once the graph is complete.
                score.AssignParents();
                stored[score.Id] = score;
            }
            return stored;
        }

        private static Score Exercise(IZContext context, string scoreId, ref List<Score> exercises)
        {
            // The catalogue is read at most once per Compute call through the ref list; a failure
            // caches an empty list so it is not retried for each challenge.
            if (exercises == null)
            {
                try { exercises = TuneLib.ExercisesSeed.AllScores; }
                catch (Exception exc)
                {
                    ZContexts.Warning(context.Log, exc, "[SCHEMA] exercise scores are unavailable");
                    exercises = new List<Score>();
                }
            }
            return exercises.FirstOrDefault(s => s.Id == scoreId);
        }

        private static Score Committed(IZContext context, string webPagesDir, string scoreId,
                                       Dictionary<string, Score> files)
        {
            // A null score is cached too, so a missing or unreadable file is searched and logged
            // only once per scoreId.
            if (files.TryGetValue(scoreId, out Score cached))
                return cached;
            Score score = null;
            string fpXml = null;
            // A null webPagesDir (the loaded-steps path) falls back to the asset directory of the
            // context.
            try { fpXml = FindScoreXml(webPagesDir ?? WebPageSeed.GetWebPageAssetDirForContext(context), scoreId); }
            catch (Exception exc)
            {
                // No committed score files here: the lesson falls through to the base workload.
                ZContexts.Debug(context.Log, "[SCHEMA] no committed score files here: {err}", exc.Message);
            }
            if (fpXml != null)
            {
                try { score = ReadScoreFile(context, scoreId, fpXml); }
                catch (Exception exc)
                {
                    ZContexts.Warning(context.Log, exc, "[SCHEMA] could not read score {file}", fpXml);
                }
            }
            // Caches the result whether or not the read succeeded.
            files[scoreId] = score;
            return score;
        }

        // The step's manifest, or null when the step directory is absent or the manifest unreadable; a
        // step without a manifest has no challenges.
        private static LessonStepMeta ReadStep(IZContext context, string stepDir)
        {
            // A missing step directory is treated as unreadable (null), unlike a missing manifest,
            // which yields an empty step.
            if (!Directory.Exists(stepDir))
                return null;
            string manifest = Path.Combine(stepDir, "_lesson_step.json");
            // A directory without a manifest gives a step with no challenges, which adds nothing
            // and is not reported.
            if (!File.Exists(manifest))
                return new LessonStepMeta();
            try { return ZJson.DeserializeObject<LessonStepMeta>(File.ReadAllText(manifest)); }
            catch (Exception exc)
            {
                ZContexts.Warning(context.Log, exc, "[SCHEMA] could not read {file}", manifest);
                return null;
            }
        }

        // A score file -- sheet-music/<pack>/<score>/<score>.xml -- under any pack, so the packs are
        // scanned rather than one fixed directory assumed.
        internal static string FindScoreXml(string webPagesDir, string scoreId)
        {
            string sheetRoot = Path.Combine(webPagesDir, "sheet-music");
            if (!Directory.Exists(sheetRoot))
                return null;
            // Sorted: a score shipped under more than one pack resolves the same file every time.
            return Directory.GetDirectories(sheetRoot).OrderBy(d => d, StringComparer.Ordinal)
                .Select(dir => Path.Combine(dir, scoreId, scoreId + ".xml"))
                .FirstOrDefault(File.Exists);
        }

        // The XML with its sibling options JSON. A sheet-music XML with no sibling JSON reads with the
        // default options.
        internal static Score ReadScoreFile(IZContext context, string scoreId, string fpXml)
        {
            // Drops the last four characters, the ".xml" extension: "x/s/s.xml" becomes
            // "x/s/s.json".
            string fpJson = fpXml.Substring(0, fpXml.Length - 4) + ".json";
            var options = File.Exists(fpJson)
                ? ZJson.DeserializeObject<SheetMusicReadingOptions>(context, File.ReadAllText(fpJson))
                : new SheetMusicReadingOptions { Context = context };
            // The id is set after deserialising, so the id in the options file never overrides the
            // id asked for.
            options.Id = scoreId;
            return MusicXmlSongs.ScoreFromMusicXmlFile(context, fpXml, options).GetResult().Score;
        }
    }
}
