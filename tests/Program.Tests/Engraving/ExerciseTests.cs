/*
 * Tests exercise grading and playback. Rhythm taps are matched against expected onsets, and a
 * graded rhythm attempt is credited to the right row of a learner's data in an in-memory store.
 * The notes of every rhythm stage are checked for their staff position, and ear-training chords
 * for their semitones. Only the crediting test seeds a data repository; the others build what they
 * need directly.
 */
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using LORVOTIA.Logging.SerilogLogging;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Users;
using Xunit;

namespace Program.Tests.Engraving
{
    public class ExerciseTests
    {
        [Fact]
        public void RhythmTapsOnTimeClearTheStageAndALateTapDoesNot()
        {
            // Four onsets 0.5 s apart, one per beat at 120 bpm.
            var expected = new[] { 1.0, 1.5, 2.0, 2.5 };

            var right = RhythmMatch.Match(expected, new[] { 1.0, 1.5, 2.0, 2.5 }, 0.5, true, false, 120);
            Assert.Equal(4, right.Hits);
            // Every tap lands on time, so the score is a full 1.0.
            Assert.Equal(1.0, right.Score, 6);
            Assert.Equal("clean", right.Quality);
            Assert.True(right.ClearsStage);

            // The third tap comes 0.2 s late, past the 0.1 s window of a 0.5 s beat: a miss and an extra.
            var wrong = RhythmMatch.Match(expected, new[] { 1.0, 1.5, 2.2, 2.5 }, 0.5, true, false, 120);
            Assert.Equal(3, wrong.Hits);
            Assert.Equal(1, wrong.Misses);
            Assert.Equal(1, wrong.Extras);
            Assert.Equal("miss", wrong.Quality);
            // Two fifths here equals (misses + extras) / (hits + misses + extras), that is 2 / (3
            // + 1 + 1).
            Assert.Equal(1.0 - 2.0 / 5, wrong.Score, 6);
            Assert.False(wrong.ClearsStage);
        }

        [Fact]
        public async Task TimingCreditFindsTheLearnersRowPastTheirFirst64()
        {
            // An in-memory repository is registered as the data store, so seeding and queries stay
            // inside the test.
            var context = new ZContext(new ServiceCollection().AddSingleton<IZDataRepository, ZMemoryDataRepository>().BuildServiceProvider(),
                SerilogZLogBuilder.GetDefault().Build());
            // Seeding supplies the score part that the first rhythm catalogue entry points to.
            await new ExercisesSeed().SeedAsync(context);
            var entry = RhythmCatalogue.Entries[0];
            // Single requires the entry's score to load as exactly one part.
            var part = (await context.QueryFor<ScorePart>().Filter(p => p.ScoreId == entry.ScoreId).LoadDataModelsAsync()).Single();
            var user = new TuneUser { Id = "learner" };
            // 64 rows on other playables of the part come before the one this stage credits.
            foreach (var playable in Enumerable.Range(1, 64).Select(i => (long)i).Append(entry.PlayableIndexes[0]))
                await context.Data.AddAsync(new UserSkillSong { UserId = user.Id, InstrumentType = part.Instrument, ScorePartScoreId = part.ScoreId, ScorePartId = part.Id, PlayableIndex = playable });
            await context.Data.SaveAsync();

            // One played note is built for each expected onset at 120 bpm, timed at that onset's
            // seconds, so the grading matches every onset.
            var taps = RhythmOnsets.Collect(part, 120).Select(o => new PlayedNote(context, $"60:80:{o.Seconds}::0.1", null)).ToArray();
            // The attempt is graded at UpperIntermediate and the matched result is applied to the
            // learner's rows.
            await RhythmAttribution.ApplyMatched(context, user, part, part.Grade(SkillLevel.UpperIntermediate, taps), true);
            await context.Data.SaveAsync();

            var credited = await context.QueryFor<UserSkillSong>().Filter(s => s.PlayableIndex == entry.PlayableIndexes[0]).LoadDataModelsAsync();
            // Exactly one row holds the stage's playable index, and its count went to 1. The match
            // therefore reached the row added after the first 64.
            Assert.Equal(1, Assert.Single(credited).PlayCount);
        }

        [Fact]
        public void EveryRhythmStageIsWrittenOnMiddleCsLedgerLine()
        {
            var seed = new ExercisesSeed();
            // A context without services is enough to build the seed library in memory.
            seed.StubLibrary(new ZContext(null, SerilogZLogBuilder.GetDefault().Build()));
            var song = seed.RhythmTraining.Songs.Single();
            foreach (var stage in RhythmTrainingSeed.StageIds)
            {
                var staff = RhythmTrainingRound.StageScore(song, stage).Data.Parts[0].PrimaryStaff;
                var notes = staff.Measures.SelectMany(m => m.Marks).SelectMany(m => m.Notes).Where(n => !n.Flags.HasFlag(NoteFlag.Rest)).ToList();
                Assert.NotEmpty(notes);
                // Every sounding note of every stage is described, under the clef in force at its
                // beat, as middle C's ledger line.
                Assert.All(notes, n => Assert.Equal("first ledger line below the treble staff",
                    NoteReadingStaff.Describe(staff.GetClefAtBeat(n.BeatNumber).Sign, n.NoteLetter.ToNoteProperName(n.NoteAlter), n.NoteOctave)));
            }
        }

        [Fact]
        public void EarTrainingCadenceStacksTriadsAndChordTargetsTakeTheirQuality()
        {
            var key = new KeySignature(NoteProperName.C);
            var cadence = EarTrainingPlayback.Cadence(key);
            // In C, the cadence opens with 60, 64 and 67, a C major triad.
            Assert.Equal(new short[] { 60, 64, 67 }, cadence.Take(3).Select(c => c.Semitone).ToArray());
            // The next three semitones, 67, 71 and 74, form the G major triad, and it starts after
            // the first chord.
            Assert.Equal(new short[] { 67, 71, 74 }, cadence.Skip(3).Take(3).Select(c => c.Semitone).ToArray());
            Assert.True(cadence[3].StartSeconds > cadence[0].StartSeconds);

            var minor = new EarTrainingTarget { Id = "t1", Kind = EarTrainingTargetKind.ChordQuality, Key = key, Note = NoteProperName.A, Octave = 4, Quality = ChordQuality.Minor };
            // A minor-quality target on A4 stacks 69, 72 and 76: A, C and E.
            Assert.Equal(new short[] { 69, 72, 76 }, EarTrainingPlayback.Target(minor).Select(c => c.Semitone).ToArray());
        }
    }
}
