/*
 * Grades ear-training answers and rhythm taps against the shared scale melody. It then folds each
 * result into a graded attempt made from a correct play, overwriting that attempt's counts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Xunit;

namespace Program.Tests.Engraving
{
    public class ExerciseEvaluatorTests
    {
        [Fact]
        public async Task EarTrainingCreditsTheMarkNamedRightAndNotTheOneNamedWrong()
        {
            var part = (await Melody.Import()).Parts[0];
            // The first two targets are the melody's C and D, expected as degrees 1 and 2.
            var targets = EarTrainingRound.Collect(part).Take(2).ToList();
            Assert.Equal(new[] { "1", "2" }, targets.Select(t => t.Expected));

            var response = new ExerciseResponse
            {
                Kind = ExerciseKind.EarTraining,
                Answers = new List<ExerciseAnswer>
                {
                    new ExerciseAnswer { TargetId = targets[0].Id, FirstSpelling = "1" },
                    new ExerciseAnswer { TargetId = targets[1].Id, FirstSpelling = "3" },
                },
            };
            // Each answer is judged by its first spelling: 1 matches the first target, and 3
            // misses the second.
            var feedback = EarTrainingEvaluator.Grade(targets, response);
            Assert.Equal(new[] { true, false }, feedback.Select(f => f.FirstCorrect));
            Assert.Equal("That was 3 — the sound is degree 2 (supertonic), written D.", feedback[1].Explanation);
            // One wrong first answer is enough to keep the stage uncleared.
            Assert.False(EarTrainingEvaluator.ClearsStage(feedback));

            var attempt = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part));
            EarTrainingEvaluator.ApplyToAttempt(attempt, targets, feedback, 90);
            // One right answer of two gives 1 hit over 2 notes, and accuracy on the 10000 scale is
            // 10000 × 1/2 = 5000.
            Assert.Equal((1u, 2u, 5000), (attempt.NotesHit, attempt.NoteCount, attempt.Accuracy));
            // The 90 passed in comes out as 1.5 minutes, that is 90 / 60.
            Assert.Equal(1.5, attempt.Minutes);
        }

        [Fact]
        public async Task RhythmTapsOnTheBeatsHitEveryMarkAndALateTapMissesOne()
        {
            var part = (await Melody.Import()).Parts[0];
            // The same 60 is given to the onset collection, BeatSeconds and Match, so expected
            // times and tolerance share one timing base.
            var onsets = RhythmOnsets.Collect(part, 60);
            var expected = onsets.Select(o => o.Seconds).ToList();
            var beat = RhythmTrainingRound.BeatSeconds(60);
            // One onset for each of the eight quarter notes.
            Assert.Equal(8, onsets.Count);

            // Taps identical to the expected times hit all eight, with full timing of 10000.
            var right = RhythmMatch.Match(expected, expected, beat, true, false, 60);
            var attempt = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part));
            RhythmTrainingEvaluator.ApplyToAttempt(attempt, right, onsets);
            Assert.Equal((8u, 8u, 10000), (attempt.NotesHit, attempt.NoteCount, attempt.Timing));

            // The sixth tap comes 0.3 s late, past the 0.12 s window: a miss and an extra of 9.
            var taps = expected.Select((t, i) => i == 5 ? t + 0.3 : t).ToList();
            var wrong = RhythmMatch.Match(expected, taps, beat, true, false, 60);
            attempt = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part));
            RhythmTrainingEvaluator.ApplyToAttempt(attempt, wrong, onsets);
            Assert.Equal((7u, 8u), (attempt.NotesHit, attempt.NoteCount));
            Assert.True(attempt.Timing < 10000);
            RhythmTrainingEvaluator.Stamp(attempt, wrong, 30);
            // The miss and the extra count as 2 errors over 9 events, so the score is round(10000
            // × (1 − 2/9)) = 7778.
            Assert.Equal((short)System.Math.Round(10000 * (1 - 2.0 / 9)), attempt.Score);
            Assert.Equal(1u, attempt.NotesExtra);
        }
    }
}
