using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training.Trainers.Exercises
{
    /// <summary>
    /// A warm-up in one key: the key's technique exercises (The Virtuoso Pianist) for the learner's instrument,
    /// served once, those needing the most practice first.
    /// </summary>
    public class VirtuosoPianistTrainer : Trainer
    {
        public VirtuosoPianistTrainer(IUserTrainingState user, KeySignature key, GradePrepareOpts opts)
            : base(user, opts, TuneLib.ExercisesSeed.VirtuosoPianist.GetKeySignatureExercisePlayables(key, user.InstrumentType).ToArray())
        {
            WarmUpKey = key;
        }

        protected override async ZTask<List<IPlayableTrainer>> GetTrainingSequence(int seq) =>
            seq == 0 ? await GetNextTrainers(SkillLevels.PostIntro.Last()) : new List<IPlayableTrainer>();
    }
}
