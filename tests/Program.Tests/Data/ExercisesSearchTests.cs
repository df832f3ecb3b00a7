/*
 * Runs ExercisesSeed against an in-memory repository and checks that each seeded song and score is
 * stored once. It then checks search by text, by classification and by instrument, and that
 * running the seed again adds nothing and keeps the same loaded instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using LORVOTIA.Logging.SerilogLogging;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Sounds;
using Xunit;

namespace Program.Tests.Data
{
    public class ExercisesSearchTests
    {
        [Fact]
        public async Task SeededExercisesAreStoredOnceAndFoundBySearch()
        {
            // The in-memory repository is the only registered service, and the default Serilog
            // builder supplies the logger.
            var context = new ZContext(new ServiceCollection().AddSingleton<IZDataRepository, ZMemoryDataRepository>().BuildServiceProvider(),
                SerilogZLogBuilder.GetDefault().Build());
            var seed = new ExercisesSeed();

            await seed.SeedAsync(context);

            var stubs = seed.All.SelectMany(e => e.Songs).ToList();
            // One stored Song per stub across all exercises, and one Score per seeded score.
            Assert.Equal(stubs.Count, await context.QueryFor<Song>().LoadCountAsync());
            Assert.Equal(seed.AllScores.Count, await context.QueryFor<Score>().LoadCountAsync());
            // The score id is passed as the message, so a failure names the score.
            Assert.All(seed.AllScores, s => Assert.True(ScoreChunkIdentity.AllowsChallengeUpdates(s.Id), s.Id));

            // The text "note reading" matches exactly one song, which has one score per stage,
            // each with a single piano part.
            var found = await context.QueryFor<Song>().Search(new SearchSongsArgs { Query = "note reading" }).LoadDataModelsAsync();
            var song = Assert.Single(found);
            Assert.Equal(NoteReadingSeed.SongId, song.Id);
            Assert.Equal(NoteReadingSeed.StageIds.Length, song.Scores.Count);
            Assert.All(song.Scores, s => Assert.True(NoteReadingSeed.IsStageScore(s.Id)));
            Assert.All(song.Scores, s => Assert.Equal(InstrumentType.Piano, s.Parts.Single().Instrument));

            var exercises = await context.QueryFor<Song>().Search(new SearchSongsArgs { Classifications = new List<SongClassification> { SongClassification.Exercise } }).LoadDataModelsAsync();
            // Search by classification returns titles in ascending order.
            Assert.Equal(exercises.Select(s => s.Title).OrderBy(t => t), exercises.Select(s => s.Title));
            Assert.Contains(exercises, s => s.Id == NoteReadingSeed.SongId);
            Task<List<Score>> Scores(InstrumentType instrument) =>
                context.QueryFor<Score>().Search(new SearchSongsArgs { Query = "note reading", Instruments = new List<InstrumentType> { instrument } }, isAdmin: true).LoadDataModelsAsync();
            Assert.Equal(NoteReadingSeed.StageIds.Length, (await Scores(InstrumentType.Piano)).Count);
            Assert.Empty(await Scores(InstrumentType.Drum));
            Assert.Empty(await context.QueryFor<Score>().Search(new SearchSongsArgs { Query = "note reading" }).LoadDataModelsAsync());

            // Running the seed again leaves the song count unchanged and returns the very same
            // Song instance from the context.
            await seed.ReExec(context);
            Assert.Equal(stubs.Count, await context.QueryFor<Song>().LoadCountAsync());
            Assert.Same(song, (await context.QueryFor<Song>().Search(new SearchSongsArgs { Query = "note reading" }).LoadDataModelsAsync()).Single());
        }
    }
}
