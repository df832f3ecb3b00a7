/*
 * Tests how a TrainingSession and a ScaleTrainer pick the next trainer to serve. Learner stands in
 * for the user's training state and keeps per-playable skill in a dictionary keyed by playable id.
 * Its BeginScore returns no session and it ignores grading updates, so only the test-set entries
 * steer the choice. Each test builds its own learner; ending a session or using up a warm-up's
 * minutes leads to no next trainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Grading.Training.Trainers.Exercises;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Users;
using Xunit;

namespace Program.Tests.Engraving
{
    public class TrainingSessionTests
    {
        // A learner whose skill on each playable is held here instead of fetched from the server.
        internal sealed class Learner : IUserTrainingState
        {
            public Learner(IZContext context)
            {
                Context = context;
                // The skill set is created for the fixed user id "learner".
                Skills = UserSkillSet.Create(context, "learner");
            }

            public IZContext Context { get; }
            public IZLogger Log => Context.Log;
            public InstrumentType InstrumentType => InstrumentType.Piano;
            public UserSkillSet Skills { get; }
            public TuneUser User => null;
            public UserPracticeSession PracticeSession { get; set; }
            public UserScoreSession ScoreSession { get; set; }
            /// <summary>
            /// This map is keyed by PlayableId. GetStateForPlayable returns the default value for a
            /// playable with no entry, which is how a fresh learner is seen.
            /// </summary>
            public Dictionary<string, UserSkillSong> Songs { get; } = new Dictionary<string, UserSkillSong>();
            public Task<UserScoreSession> BeginScore(ScorePart scorePart, GradePrepareOpts gradeOpts = null) => Task.FromResult<UserScoreSession>(null);
            public Task LoadStateForPlayables(params IAmPlayable[] playables) => Task.CompletedTask;
            public UserSkillSong GetStateForPlayable(IAmPlayable playable) => Songs.GetValueOrDefault(playable.PlayableId);
            public void UpdateGradingState(GradingResult result, ScorePart scorePart) { }
        }

        [Fact]
        public async Task TheNextTrainerIsTheFirstStepOfThePlanTheLearnerHasNotPassed()
        {
            var score = await Melody.Import();
            var segment = score.Parts[0].Segments[0];

            // The default plan takes each segment through melody, then bass, then both hands; a learner
            // who already plays this one with both hands starts at that step.
            var fresh = await new TrainingSession(new Learner(score.Context)).WithScore(score).GetNextScoreTrainer(null);
            // With no saved skill, the first trainer serves the first segment of the first part.
            Assert.Same(segment, ((PlayableTrainer)fresh).CurrentPlayable);
            // A fresh learner starts at MelodyOnly.
            Assert.Equal(SkillLevel.MelodyOnly, (await fresh.GetNextGradingOptions(null)).Skill);

            var learner = new Learner(score.Context);
            learner.Songs[segment.PlayableId] = new UserSkillSong { Skill = SkillLevel.TotalBeginner, LastPlayedAt = DateTime.UtcNow };
            var session = new TrainingSession(learner).WithScore(score);
            var next = await session.GetNextScoreTrainer(null);
            Assert.Same(segment, ((PlayableTrainer)next).CurrentPlayable);
            // The recorded TotalBeginner skill becomes the level of the next grading.
            Assert.Equal(SkillLevel.TotalBeginner, (await next.GetNextGradingOptions(null)).Skill);

            // Once the session is ended, asking for a next trainer yields null.
            session.EndSessionNow();
            Assert.Null(await session.GetNextScoreTrainer(next));
        }

        [Fact]
        public async Task AKeysWarmUpEndsOnceItsMinutesAreUsed()
        {
            var learner = new Learner(Melody.Context())
            {
                PracticeSession = new UserPracticeSession { PracticeDay = new UserPracticeDay { PracticePlan = new UserPracticePlan { KeySignatureWarmUpMinutes = 5 } } }
            };
            var warmUp = new ScaleTrainer(learner, new KeySignature(NoteProperName.C), null);

            // The C major scale is played for five minutes; the triads waiting after it are not served.
            var scale = await warmUp.GetNextScoreTrainer(null);
            // A MelodyOnly grading of the scale is charged the full five minutes. It then goes
            // through GetRetryGradingOptions before the trainer is asked again.
            var attempt = scale.ScorePart.Grade(SkillLevel.MelodyOnly);
            attempt.Context = learner.Context;
            attempt.Minutes = 5;
            await scale.GetRetryGradingOptions(attempt);

            Assert.Null(await warmUp.GetNextScoreTrainer(scale));
        }
    }
}
