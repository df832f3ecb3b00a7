/*
 * Plays the note-reading game over the scale and over the seed's middle-C stage. It checks that an
 * opening example is not scored and that a wrong first answer is kept after its correction. It
 * also checks that a wrong last answer holds the round open until corrected, and what explanation
 * a wrong answer gets.
 */
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Seeds;
using Xunit;

namespace Program.Tests.Engraving
{
    public class NoteReadingGameTests
    {
        [Fact]
        public async Task TheExampleIsNotScoredAndAWrongFirstAnswerStaysWrongAfterItsCorrection()
        {
            var part = (await Melody.Import()).Parts[0];
            var preparation = ExerciseFinish.BuildPreparation(part, ExerciseKind.NoteReading, 7, null, SkillLevel.TotalBeginner);
            // With the last argument true the game opens on an example, and any answer only
            // dismisses it.
            var game = new NoteReadingGame(preparation, NoteReadingRound.ResolvePrepared(NoteReadingRound.Collect(part), preparation.TargetIds), true);

            game.Answer("X");
            Assert.False(game.ShowingExample);
            Assert.Empty(game.Answers);

            var first = game.Current;
            // Picks a spelling sure to differ from the expected one.
            Assert.False(game.Answer(first.ExpectedSpelling == "D" ? "E" : "D").FirstCorrect);
            // A wrong answer keeps the same target until it is answered right.
            Assert.Same(first, game.Current);
            game.Answer(first.ExpectedSpelling);
            while (!game.RoundComplete) Assert.True(game.Answer(game.Current.ExpectedSpelling).FirstCorrect);

            var response = game.ToResponse("attempt");
            response.ValidateAgainst(preparation);
            var grades = NoteReadingEvaluator.Grade(game.Targets, response);
            // Every target but the first was right on the first try.
            Assert.Equal(preparation.TargetIds.Count - 1, grades.Count(g => g.FirstCorrect));
            // The correction does not turn the first target's first answer into a right one.
            Assert.False(grades.Single(g => g.TargetId == first.Id).FirstCorrect);
        }

        [Fact]
        public async Task TheLastTargetAnsweredWrongWaitsForItsCorrection()
        {
            var part = (await Melody.Import()).Parts[0];
            var target = NoteReadingRound.Collect(part).First();
            // No example here, so the first answer counts.
            var game = new NoteReadingGame(new ExercisePreparation { Kind = ExerciseKind.NoteReading }, new[] { target }, false);

            // Combines letter and sign, recorded as "C#".
            game.Answer(NoteReadingGame.CombineSpelling("C", "#"));
            // A wrong last target leaves the round open until it is corrected.
            Assert.False(game.RoundComplete);
            Assert.Equal("That was C, on the first ledger line below the treble staff.", game.Answer("D").Explanation);
            Assert.True(game.RoundComplete);
            // The recorded first spelling is the wrong one, not the correction.
            Assert.Equal("C#", game.Answers.Single().FirstSpelling);
        }

        [Fact]
        public void TheMiddleCStageStartsOnMiddleCOnItsLedgerLine()
        {
            var seed = new ExercisesSeed();
            seed.StubLibrary(new ZContext(null, SerilogZLogBuilder.GetDefault().Build()));
            // The first score of the seed's single note-reading song.
            var part = seed.NoteReading.Songs.Single().Scores.First().Data.Parts[0];
            var game = new NoteReadingGame(new ExercisePreparation { Kind = ExerciseKind.NoteReading }, NoteReadingRound.Collect(part).Take(1).ToList(), false);

            game.Answer("D");
            // A second wrong answer still gets the explanation of where the note sits.
            Assert.Equal("That was C, on the first ledger line below the treble staff.", game.Answer("E").Explanation);
        }
    }
}
