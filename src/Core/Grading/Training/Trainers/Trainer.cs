/*
 * Hands out playable trainers one at a time, asking the subclass for a new batch whenever the
 * current one runs out. Playables are first loaded into the user state, grouped by score, weighted
 * and ordered heaviest first. Subclasses call GetNextTrainers to get one trainer per score.
 * GetNextScoreTrainer adds up the minutes of each finished trainer and stops when a warm-up key's
 * planned minutes are reached or a new batch is empty.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using static IZ.Core.Contexts.ZContexts;

namespace Veldetro.Core.Grading.Training.Trainers {
    public abstract class Trainer: TransientObject, ITrainer {
        public IUserTrainingState UserState { get; }
        public GradePrepareOpts GradeOpts { get; private set; }
        public InstrumentType InstrumentType => UserState.InstrumentType;  
        public KeySignature WarmUpKey { get; protected set; }
        public double Minutes { get; private set; } = 0;
        public IAmPlayable[] Playables { get; }

        private List<IPlayableTrainer> _scoreTrainers = new List<IPlayableTrainer>();
        /// <summary>
        /// Both counters start at -1 so the first call raises them to 0; the list starts empty, so
        /// the first call always fetches a batch.
        /// </summary>
        private int _at = -1;
        private int _seq = -1;

        protected Trainer(
            IUserTrainingState user,
            GradePrepareOpts opts,
            params IAmPlayable[] playables
        ) : base(user.Context) {
            UserState = user;
            Playables = playables;
            GradeOpts = opts;
        }

        protected async ZTask<List<WeightedPlayables>> FilterPlayables(params IAmPlayable[] p) {
            await UserState.LoadStateForPlayables(p);
            List<WeightedPlayables> playables = p
                .GroupBy(k => k.PracticeScorePart.GetScoreUuid())
                .Select(g => new WeightedPlayables(
                    UserState, g.First().PracticeScorePart, g.ToArray()
                ))
                .Where(p => p.MaxWeight > double.Epsilon)
                .ToList();
            // Compares b to a, so the order is descending: weights 0.2 and 0.7 come out as 0.7,
            // 0.2.
            playables.Sort((a, b) => b.MaxWeight.CompareTo(a.MaxWeight));
            Information(Log, "[PLAYABLES] weighted:\n{playables}", String.Join("\n", playables));
            return playables;
        }

        protected async ZTask<List<IPlayableTrainer>> GetNextTrainers(SkillLevel maxSkill) {
            var filtered = await FilterPlayables(Playables);
            // Each score group gives at most one next playable, limited by maxSkill; groups with
            // none are skipped.
            var retVal = filtered.Select(p => p.GetNextPlayable(maxSkill, 1))
                .Where(p => p != null).Cast<WeightedPlayable>().Select(GetTrainer).ToList();
            return retVal;
        }

        protected virtual IPlayableTrainer GetTrainer(WeightedPlayable w) =>
            new TrainPlayablePassingLevel(Context, UserState, 1, GradeOpts, w.Playable);

        protected abstract ZTask<List<IPlayableTrainer>> GetTrainingSequence(int seq);

        public virtual async ZTask<IPlayableTrainer> GetNextScoreTrainer(IPlayableTrainer last) {
            _at++;
            _seq++;
            if (last != null) {
                Minutes += last.Minutes;
            }
            // This check runs before any refill, so it can end training partway through a batch.
            if(WarmUpKey != null && Minutes >= UserState.PracticePlan.KeySignatureWarmUpMinutes) return null;
            if (_at >= _scoreTrainers.Count) {
                _at = 0;
                // The subclass receives the running call count, not the batch count.
                _scoreTrainers = await GetTrainingSequence(_seq);
                Information(Log, "[TRAIN] {count} items in sequence: {sequence}", 
                    _scoreTrainers.Count, _scoreTrainers.Select(s => s.ToString()));
                // An empty batch ends training by returning null.
                if (!_scoreTrainers.Any()) return null;
            }
            return _scoreTrainers[_at];
        }
    }
}
