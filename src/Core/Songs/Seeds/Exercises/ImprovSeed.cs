/*
 * Builds a fixed catalog of improvisation exercises and seeds a backing-track score for each,
 * grouping the entries by song title into song stubs. It also repairs stored "Comping" parts of
 * the medium-tempo twelve-bar blues scores. Candidate parts are found outside a lock, then
 * reloaded inside an atomic data operation and checked against one exact expected shape. The code
 * also checks that no learner, grading or lesson record points at the part. Only then are its
 * staves and segments swapped for those of a freshly built comping part. Any mismatch throws, and
 * the stored graph is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sounds.Patterns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    public class ImprovSeed : ExerciseSeed
    {
        public const double SlowBpm = 66;
        public const double MediumBpm = 108;
        public const double JazzBpm = 120;
        public const double CadenceBpm = 90;

        internal static async Task RepairLegacyComping(IZContext context)
        {
            // Only Blues entries built with slow set to false use MediumBpm, so this collects the
            // three score ids for the C, F and G Medium exercises.
            var ids = Catalog
                .Where(e => e.SongTitle == "Twelve Bar Blues" && e.Bpm == MediumBpm)
                .Select(e => ScoreStub.GetId(e.Title, e.Subtitle))
                .ToList();
            // The limit of ids.Count + 1 (4 here) is enough to detect one surplus Comping part
            // without loading every match.
            var parts = await DataModelLoader.LoadDataModelsAsync(context.QueryFor<ScorePart>()
                .Filter(p => ids.Contains(p.ScoreId) && p.Name == "Comping")
                .Fetch(p => p.Staves).ThenFetch(s => s.Measures)
                .Limit(ids.Count + 1));

            // More Comping parts than catalog ids means the data is not what the repair expects,
            // so it stops before changing anything.
            if (parts.Count > ids.Count)
                throw new InvalidOperationException("Unexpected improv comping parts; graph retained");

            // Parts whose staff 0 already holds 12 measures are skipped; Single throws if a part
            // has no staff 0 or more than one.
            foreach (var candidate in parts.Where(p => !p.Staves.Single(s => s.Id == 0).Measures.Count.Equals(12)))
            {
                if (await RepairLegacyCompingPart(context, candidate))
                    context.Log.Information("[IMPROV] repaired legacy unpractised comping part {part}", candidate.GetScoreUuid());
            }
        }

        private static Task<bool> RepairLegacyCompingPart(IZContext context, ScorePart candidate)
        {
            // The part is reloaded under the lock because the earlier snapshot may be stale. The
            // 12-measure test is repeated here so a part that is already correct returns false,
            // and the caller logs only when the result is true.
            return context.Data.ExecuteAtomic(candidate, async locked =>
            {
                var stored = await DataModelLoader.LoadDataModelsAsync(context.QueryFor<ScorePart>()
                    .Filter(p => p.ScoreId == locked.ScoreId && p.Id == locked.Id)
                    .Fetch(p => p.Score)
                    .Fetch(p => p.Staves).ThenFetch(s => s.Measures).ThenFetch(m => m.Marks).ThenFetch(m => m.Notes)
                    .Fetch(p => p.Segments).ThenFetch(s => s.Chunks)
                    .Limit(1));
                var part = stored.Single();
                part.AssignParents();

                var staff = part.Staves.Single(s => s.Id == 0);
                if (staff.Measures.Count.Equals(12)) return false;
                var chunks = part.Segments.SelectMany(s => s.Chunks).OrderBy(c => c.BeatNumber).ToList();
                // The accepted shape: an Improv score with no released version, 8 measures and
                // exactly 12 chunks. Chunk i must start at beat i * 512 and last 512, so chunk 3
                // starts at 1536. The last four chunks must each hold one mark with one rest note
                // of duration 768 and the given playable index.
                if (part.Score.Classification != SongClassification.Improv
                    || part.Score.ReleasedVersionNumber.HasValue
                    || staff.Measures.Count != 8
                    || chunks.Count != 12
                    || !chunks.Select((c, i) => c.BeatNumber == i * 512 && c.BeatDuration == 512).All(valid => valid)
                    || !chunks.Skip(8).All(c => c.PlayableIndex == 2401981437
                        && c.Marks.Count == 1
                        && c.Marks[0].Notes.Count == 1
                        && c.Marks[0].Notes[0].BeatDuration == 768
                        && c.Marks[0].Notes[0].Flags.HasFlag(NoteFlag.Rest)))
                {
                    throw new InvalidOperationException("Unrecognized legacy improv comping graph: " + part.GetScoreUuid());
                }

                // This runs before anything is removed, so a referenced part is never altered.
                await RefuseCompingReferences(context, part);

                // Single matches the stored score id against the stub id of each catalog entry and
                // throws if no entry or several entries match.
                var exercise = Catalog.Single(e => ScoreStub.GetId(e.Title, e.Subtitle) == part.ScoreId);
                // The builder gets the same arguments ScoreFor uses, so the replacement matches
                // what seeding produces for this exercise.
                var score = BackingTrackBuilder.Build(context, exercise.Title, exercise.Subtitle,
                    exercise.Progression,
                    new KeySignature(exercise.Key, SongKeyMode.Major),
                    exercise.Pattern,
                    exercise.Bpm, exercise.Swing);
                var replacement = score.Parts.Single(p => p.Name == "Comping");
                // The new content must sit under the same part id that references and the lock
                // use; otherwise the swap is refused.
                if (replacement.Id != part.Id) throw new InvalidOperationException("Comping part identity changed");

                // The old staves and segments are removed and saved first. The in-memory lists are
                // then emptied and refilled from the replacement, and the new objects are added.
                await context.Data.RemoveAsync(part.Staves.Cast<IZ.Core.Data.DataObject>().Concat(part.Segments).ToArray());
                await context.Data.SaveAsync(context.CancellationToken);
                part.Staves.Clear();
                part.Segments.Clear();
                part.Staves.AddRange(replacement.Staves);
                part.Segments.AddRange(replacement.Segments);
                foreach (var segment in part.Segments)
                {
                    // Segments are pointed at the stored score instead of the temporary score the
                    // builder returned.
                    segment.ScorePartScore = part.Score;
                }
                // Parents are reassigned so the moved staves and segments belong to the stored
                // part rather than the replacement.
                part.AssignParents();
                await context.Data.AddAsync(part.Staves.Cast<IZ.Core.Data.DataObject>().Concat(part.Segments).ToArray());
                return true;
            });
        }

        /// <summary>
        /// Each query is limited to one row, so the sum counts how many of the five record kinds
        /// refer to the part (0 to 5), not how many rows do.
        /// </summary>
        private static async Task RefuseCompingReferences(IZContext context, ScorePart part)
        {
            var score = part.ScoreId;
            var id = part.Id;
            var references =
                (await DataModelLoader.LoadDataModelsAsync(context.QueryFor<UserSkillSong>()
                    .Filter(r => r.ScorePartScoreId == score && r.ScorePartId == id)
                    .Limit(1))).Count +
                (await DataModelLoader.LoadDataModelsAsync(context.QueryFor<UserScoreHistory>()
                    .Filter(r => r.ScorePartScoreId == score && r.ScorePartId == id)
                    .Limit(1))).Count +
                (await DataModelLoader.LoadDataModelsAsync(context.QueryFor<UserScoreSession>()
                    .Filter(r => r.ScorePartScoreId == score && r.ScorePartId == id)
                    .Limit(1))).Count +
                (await DataModelLoader.LoadDataModelsAsync(context.QueryFor<GradedAttempt>()
                    .Filter(r => r.ExpectedScorePartScoreId == score && r.ExpectedScorePartId == id)
                    .Limit(1))).Count +
                (await DataModelLoader.LoadDataModelsAsync(context.QueryFor<LessonChallenge>()
                    .Filter(r => r.ScorePartScoreId == score && r.ScorePartId == id)
                    .Limit(1))).Count;
            if (references != 0)
                throw new InvalidOperationException("Legacy improv comping has learner or challenge references; graph retained: " + part.GetScoreUuid());
        }

        /// <summary>
        /// Nine entries: six twelve-bar blues (C, F and G, each slow and medium), one jazz blues in
        /// F and two ii-V-I cadences in C and F.
        /// </summary>
        public static IReadOnlyList<ImprovExercise> Catalog { get; } = new List<ImprovExercise>
        {
            Blues("C", NoteProperName.C, true),
            Blues("C", NoteProperName.C, false),
            Blues("F", NoteProperName.F, true),
            Blues("F", NoteProperName.F, false),
            Blues("G", NoteProperName.G, true),
            Blues("G", NoteProperName.G, false),
            new ImprovExercise("Jazz Blues", "Jazz Blues", "F", SongProgression.JazzBlues,
                NoteProperName.F, BassPattern.WalkingBass, JazzBpm, true,
                "Improvise over a jazz blues in F. One chord per bar."),
            new ImprovExercise("Two Five One", "Two Five One", "C", SongProgression.TwoFiveOne,
                NoteProperName.C, BassPattern.WalkingBass, CadenceBpm, true,
                "Improvise over a ii-V-I in C."),
            new ImprovExercise("Two Five One", "Two Five One", "F", SongProgression.TwoFiveOne,
                NoteProperName.F, BassPattern.WalkingBass, CadenceBpm, true,
                "Improvise over a ii-V-I in F.")
        };

        private static ImprovExercise Blues(string keyName, NoteProperName key, bool slow)
        {
            // For example, Blues("F", NoteProperName.F, false) passes "F Medium" as the third
            // argument, with the ShuffleFourthFifth pattern at 108 bpm.
            return new ImprovExercise("Twelve Bar Blues", "Twelve Bar Blues", keyName + (slow ? " Slow" : " Medium"),
                SongProgression.TwelveBarBlues, key,
                slow ? BassPattern.WalkingBass : BassPattern.ShuffleFourthFifth,
                slow ? SlowBpm : MediumBpm, true, "Improvise over a twelve-bar blues in " + keyName + ". One chord per bar.");
        }

        protected override List<SongStub> CreateSongStubs()
        {
            // Grouping yields three song stubs: Twelve Bar Blues with six scores, Jazz Blues with
            // one and Two Five One with two. Each stub takes its About text from the first entry
            // in its group, and its scores are built only when the delegate runs.
            return Catalog.GroupBy(e => e.SongTitle)
                .Select(group => new SongStub(Classification, group.Key,
                    () => group.Select(ScoreFor).ToArray())
                    .WithAbout(group.First().About)).ToList();
        }

        private ScoreStub ScoreFor(ImprovExercise exercise)
        {
            return GetOrCreateScore(exercise.Title, exercise.Subtitle, (title, subtitle) =>
            {
                // This uses the seed's DataDataContext, whereas the repair builds with the context
                // passed to it.
                var score = BackingTrackBuilder.Build(DataSeed.DataContext, title, subtitle,
                    exercise.Progression,
                    new KeySignature(exercise.Key, SongKeyMode.Major),
                    exercise.Pattern,
                    exercise.Bpm, exercise.Swing);
                // The Improv classification set here is one of the conditions
                // RepairLegacyCompingPart requires before it will replace a part.
                return new ScoreStub(SongClassification.Improv, SongCredits.WellKnownArtist.MusicTheory.Id, score.Id, score)
                    .WithSubtitle(subtitle)
                    .WithKeySignature(new KeySignature(exercise.Key, SongKeyMode.Major));
            });
        }
    }
}
