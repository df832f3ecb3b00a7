/*
 * Chooses the next trainers for one score part by walking an ordered list of training steps that a
 * subclass supplies, returning the trainers of the first step that yields any. For each step it
 * resolves the step's playable, compares the user's skill with the step's passing level and an
 * attempt cap, then builds melody introductions as practice blocks and/or a passing-level trainer.
 * Play counts, the play-again flag and a one-shot intro flag live on the instance and persist
 * between calls, so earlier calls change which step later calls pick.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Grading.Training.Trainers.Weights;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers
{
    /// <summary>
    /// Basic trainer for a score based on training steps
    /// </summary>
    public abstract class ScoreStepTrainer : Trainer
    {
        /// <summary>
        /// Count the number of times each was played, so we don't forever reset the same one
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _playableCounts = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Called on every sequence request; list order is priority order, because the first step
        /// producing trainers ends the search.
        /// </summary>
        protected abstract List<IScoreTrainingStep> GetSteps();
        public ScorePart ScorePart { get; private set; }
        /// <summary>
        /// Skill of the whole score part, refreshed at the start of each sequence request after
        /// state is loaded.
        /// </summary>
        private SkillLevel? _currentSkill;
        /// <summary>
        /// When set, the next step whose playable is found skips the passed-already check once; it
        /// is cleared as soon as that step gets past the check.
        /// </summary>
        protected bool _playAgain;
        /// <summary>
        /// Running total of trainers handed out by this instance, used only to log when nothing was
        /// ever trained.
        /// </summary>
        private int _trainCount;
        /// <summary>
        /// Set after the first step with passing level MelodyIntro and no MelodyIntro flag builds
        /// its intros; every later such step then yields nothing.
        /// </summary>
        private bool _hasRunIntros;

        protected ScoreStepTrainer(IUserTrainingState user, ScorePart scorePart, GradePrepareOpts opts)
            : base(user, opts, scorePart) => ScorePart = scorePart;

        /// <summary>
        /// The sequence number is only logged; the result depends on loaded user state and on this
        /// instance's counters.
        /// </summary>
        protected override async ZTask<List<IPlayableTrainer>> GetTrainingSequence(int seq)
        {
            // User state must be loaded before any skill lookup below, or the levels would come
            // from stale or absent data.
            await UserState.LoadStateForPlayables(ScorePart);
            _currentSkill = UserState.GetScorePartSkillLevel(ScorePart, true);
            var steps = GetSteps();
            if (!steps.Any())
            {
                ZContexts.Information(Log, "[TRAIN] {type} has no steps", GetType().Name);
                return new List<IPlayableTrainer>();
            }

            ZContexts.Information(Log, "[TRAIN] consider {seq}; {cnt} steps {steps}", seq, steps.Count, steps);
            // Steps are tried in order and the loop stops at the first non-empty list, so a step
            // already passed or capped hands control to the next one.
            foreach (var step in steps)
            {
                var trainers = GetStepTrainers(step);
                if (trainers.Any())
                {
                    _trainCount += trainers.Count;
                    return trainers;
                }
            }

            if (_trainCount == 0)
            {
                ZContexts.Information(Log, "[TRAIN] ScoreStepTrainer never trained anything");
            }

            return new List<IPlayableTrainer>();
        }
        /// <summary>
        /// An empty list means the step is passed, capped, its playable is missing, or its intros
        /// have already run.
        /// </summary>
        protected virtual List<IPlayableTrainer> GetStepTrainers(IScoreTrainingStep step)
        {
            IAmPlayable? playable = FindStepPlayable(step.PlayableId);
            if (playable == null)
            {
                ZContexts.Warning(
                    Log, "[TRAIN] playable {id} not found in {sp}",
                    step.PlayableId, ScorePart.AllPlayables.Select(p => p.PlayableId));
                return new List<IPlayableTrainer>();
            }
            SkillLevel skill = UserState.GetPlayableSkillLevel(playable);
            ZContexts.Information(Log, "[PLAYABLE] {id} @ {skill}", playable, skill);
            // Only a skill strictly above the passing level counts as passed; a skill equal to it
            // trains again.
            if (!_playAgain && skill > step.PassingLevel)
            {
                return new List<IPlayableTrainer>();
            }
            _playAgain = false;
            SkillLevel startingSkill = step.GetStartingSkill(skill);
            // The key pairs id and starting skill, so the same playable started at a different
            // skill is counted separately.
            string playCountKey = $"{step.PlayableId}_{startingSkill}";
            int timesPlayed = _playableCounts.GetValueOrDefault(playCountKey);
            // A null cap means unlimited; with MaxAttempts 2 the third call finds timesPlayed 2
            // and returns empty.
            if (step.MaxAttempts != null && timesPlayed >= step.MaxAttempts)
            {
                ZContexts.Information(Log, "[TRAIN] max attempts reached");
                return new List<IPlayableTrainer>();
            }
            // The attempt is counted before any trainer is built, so it counts even if the result
            // ends up empty.
            _playableCounts[playCountKey] = timesPlayed + 1;
            var result = new List<IPlayableTrainer>();
            // Flagged steps introduce melodies: a segment gets grouped auto-intros, a chunk gets
            // one intro skipped if already known.
            if (step.Flags.HasFlag(TrainingStepFlags.MelodyIntro))
            {
                switch (playable)
                {
                    case ScoreSegment segment:
                        result = GetMelodyAutoIntroductions(segment);
                        break;
                    case ScoreChunk chunk:
                        result = GetMelodyChunkIntroduction(chunk, true);
                        break;
                    default:
                        ZContexts.Warning(Log, "[TRAIN] playable {p} is not a segment; can't intro melodies", playable);
                        break;
                }
            }
            else if (step.PassingLevel == SkillLevel.MelodyIntro)
            {
                // Unflagged MelodyIntro steps introduce every chunk only once per instance, no
                // matter how many such steps exist.
                if (_hasRunIntros)
                {
                    return result;
                }
                _hasRunIntros = true;
                switch (playable)
                {
                    case ScoreSegment segment:
                        result = IntroduceAllChunks(segment);
                        break;
                    case ScoreChunk chunk:
                        result = GetMelodyChunkIntroduction(chunk, false);
                        break;
                    default:
                        ZContexts.Warning(Log, "[TRAIN] playable {p} is not a segment; can't intro melodies", playable);
                        break;
                }
            }
            // Steps above MelodyIntro append a passing-level trainer after any intros, so one step
            // can return intros and practice together.
            if (step.PassingLevel > SkillLevel.MelodyIntro)
            {
                result.AddRange(
                    new TrainPlayablePassingLevel(
                        Context, UserState, step, GradeOpts, playable, startingSkill).ToTrainingList());
            }
            return result;
        }

        /// <summary>
        /// Returns null when the id cannot be parsed or names a different score part; an id with no
        /// score part is looked up in this one.
        /// </summary>
        internal IAmPlayable? FindStepPlayable(string playableId)
        {
            PlayableIdentifier idd;
            try
            {
                idd = new PlayableIdentifier(playableId);
            }
            catch (Exception)
            {
                return null;
            }
            if (idd.ScorePartId != null && idd.ScorePartId != ScorePart.Id)
            {
                return null;
            }
            return GradingOptions.FindPlayable(ScorePart, idd.PlayableIndex);
        }

        /// <summary>
        /// Builds one MelodyIntro practice block per chunk that has an intro, keeping order, adding
        /// each chunk index once.
        /// </summary>
        private List<IPlayableTrainer> IntroduceAllChunks(ScoreSegment segment)
        {
            var result = new List<IPlayableTrainer>();
            List<WeightedChunk> cs = segment.Chunks.Select(c => new WeightedChunk(c, UserState, false)).ToList();
            List<WeightedChunk> candidates = cs.Where(c => c.HasIntroFor(SkillLevel.MelodyIntro)).ToList();
            if (!candidates.Any())
            {
                ZContexts.Information(
                    Log,
                    "[TRAIN] SEGMENT {seg} has no chunks FOR {last} (not covered in {staffList}; mark count = {mc}, note count = {nc})",
                    segment, SkillLevel.MelodyIntro, cs.SelectMany(c => c.Voices).Distinct().ToList(), cs.Select(c => c.MarkCount), cs.Select(c => c.NoteCount));
                return result;
            }
            List<PracticeBlocks> practiceBlocks = candidates
                .Select(
                    c => new PracticeBlocks(ScorePart, UserState, SkillLevel.MelodyIntro, GradeOpts)
                        .WithChunk(c))
                .ToList();
            ZContexts.Information(
                Log,
                "[TRAIN] INTRO {intro}; SEG {seg} blocks {lvls} (chunks: {levels}) ({total}:{segs})",
                SkillLevel.MelodyIntro, segment, practiceBlocks.Select(b => b.Target),
                candidates.Select(c => c.CurrentSkillLevel), candidates.Count, ScorePart.Segments.Count);
            var chunkList = new HashSet<long>();
            // The loop stops at the first block whose target exceeds MelodyIntro, so later blocks
            // are dropped even if they are at MelodyIntro.
            for (int i = 0; i < practiceBlocks.Count && practiceBlocks[i].Target <= SkillLevel.MelodyIntro; i++)
            {
                long playableIndex = practiceBlocks[i].Chunks.First().Chunk.PlayableIndex;
                if (chunkList.Add(playableIndex))
                {
                    result.Add(practiceBlocks[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// With skipIfKnown, a chunk already above MelodyIntro gets no intro; without it, the intro
        /// is always built.
        /// </summary>
        private List<IPlayableTrainer> GetMelodyChunkIntroduction(ScoreChunk chunk, bool skipIfKnown)
        {
            var weightedChunk = new WeightedChunk(chunk, UserState, false);
            var result = new List<IPlayableTrainer>();
            if (skipIfKnown && weightedChunk.CurrentSkillLevel > SkillLevel.MelodyIntro)
            {
                return result;
            }
            var trainer = new PracticeBlocks(ScorePart, UserState, SkillLevel.MelodyIntro, GradeOpts)
                .WithChunk(weightedChunk);
            result.Add(trainer);
            return result;
        }

        /// <summary>
        /// Considers only chunks flagged MelodyIntro that have an intro, and returns nothing if the
        /// segment or every candidate is already above MelodyIntro.
        /// </summary>
        private List<IPlayableTrainer> GetMelodyAutoIntroductions(ScoreSegment segment)
        {
            var result = new List<IPlayableTrainer>();
            SkillLevel skillLevel = UserState.GetPlayableSkillLevel(segment);
            List<WeightedChunk> cs = segment.Chunks.Select(c => new WeightedChunk(c, UserState, false)).ToList();
            List<WeightedChunk> candidates = cs.Where(c => c.Chunk.Flags.HasFlag(ChunkFlags.MelodyIntro) && c.HasIntroFor(SkillLevel.MelodyIntro)).ToList();
            if (!candidates.Any())
            {
                ZContexts.Information(
                    Log,
                    "[TRAIN] SEGMENT {seg} has no chunks FOR {last} ( not covered in {staffList}; mark count = {mc}, note count = {nc})",
                    segment, SkillLevel.MelodyIntro, cs.SelectMany(c => c.Voices).Distinct().ToList(), cs.Select(c => c.MarkCount), cs.Select(c => c.NoteCount));
                return result;
            }
            // The minimum is above MelodyIntro only when every candidate is, which is what ends
            // the method here.
            SkillLevel minChunkLevel = candidates.Min(c => c.CurrentSkillLevel);
            if ((skillLevel > SkillLevel.MelodyIntro) || (minChunkLevel > SkillLevel.MelodyIntro))
            {
                return result;
            }
            // Grouping uses MelodyOnly; the first block whose target is at or below MelodyIntro is
            // where intros begin.
            List<PracticeBlocks> practiceBlocks = PracticeBlocks.GroupAllChunks(
                    ScorePart, UserState, SkillLevel.MelodyOnly, GradeOpts, candidates.ToArray())
                .ToList();
            int idx = practiceBlocks.FindIndex(b => b.Target <= SkillLevel.MelodyIntro);
            if (idx < 0)
            {
                return new List<IPlayableTrainer>();
            }
            ZContexts.Information(
                Log,
                "[TRAIN] INTRO {intro}; FIRST @{new} SEG {seg} blocks {lvls} (chunks: {levels}) ({total}:{segs})",
                SkillLevel.MelodyIntro, idx, segment, practiceBlocks.Select(b => b.Target),
                candidates.Select(c => c.CurrentSkillLevel), candidates.Count, ScorePart.Segments.Count);
            // Include the previous chunk
            var chunksDone = new List<WeightedChunk>();
            // The last chunk of the block before the start seeds the combined runs, linking new
            // material to what precedes it.
            if (idx > 0)
            {
                chunksDone.Add(practiceBlocks[idx - 1].Chunks.Last());
            }
            int blockCount = 0;
            var chunkList = new HashSet<long>();
            for (int i = idx; i < practiceBlocks.Count && practiceBlocks[i].Target <= SkillLevel.MelodyIntro; i++)
            {
                // Each intro block must hold exactly one chunk; any other count throws.
                if (practiceBlocks[i].Chunks.Count != 1)
                {
                    throw new SystemException($"{practiceBlocks[i].Target} block had {practiceBlocks[i].Chunks.Count} chunks");
                }
                long playableIndex = practiceBlocks[i].Chunks.First().Chunk.PlayableIndex;
                if (chunkList.Add(playableIndex))
                {
                    result.Add(practiceBlocks[i]);
                    ++blockCount;
                    chunksDone.AddRange(practiceBlocks[i].Chunks);
                    // From the second new block on, a cumulative MelodyOnly block of all chunks so
                    // far follows; with idx 1 and blocks B1, B2 the result is B1, B2, then a block
                    // of the previous chunk, B1 and B2.
                    if (blockCount >= 2 && chunksDone.Count > 1)
                    {
                        var trainer = new PracticeBlocks(ScorePart, UserState, SkillLevel.MelodyOnly, GradeOpts)
                            .WithChunk(chunksDone.ToArray());
                        result.Add(trainer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns nothing when the current skill already exceeds the target; otherwise the target
        /// is not used further.
        /// </summary>
        private List<IPlayableTrainer> TrainEntireScoreUpToSkill(
            SkillLevel currentSkillLevel, SkillLevel targetLevel)
        {
            if (currentSkillLevel > targetLevel)
            {
                return new List<IPlayableTrainer>();
            }
            List<PracticeBlocks> practiceBlocks =
                PracticeBlocks.AtOrBelowSkillLevel(ScorePart, UserState, currentSkillLevel, GradeOpts).ToList();
            // Only blocks of three or more chunks count here; from blocks of 1, 3 and 4 chunks,
            // the 3 and 4 ones remain.
            List<PracticeBlocks> biggerBlocks = practiceBlocks.Where(pb => pb.Chunks.Count >= 3).ToList();
            if (biggerBlocks.Any())
            {
                ZContexts.Information(Log, "[TRAIN] score practice blocks {count} @ {skill}", biggerBlocks.Count, currentSkillLevel);
                return SelectFirstBlockByWeight(biggerBlocks);
            }
            if (practiceBlocks.Any())
            {
                List<ScoreChunk> chunks = practiceBlocks.SelectMany(pb => pb.Chunks).Select(c => c.Chunk).ToList();
                // Falls back to the first segment, in score order, that contains any chunk from
                // the smaller blocks.
                List<ScoreSegment> segments = ScorePart.Segments.Where(s => s.Chunks.Any(c => chunks.Contains(c))).ToList();
                if (segments.Any())
                {
                    ZContexts.Information(
                        Log, "[TRAIN] whole segments do not have all chunks at {level}: {segments}",
                        currentSkillLevel, segments.Select(s => s.ToString()));
                    return new TrainPlayablePassingLevel(Context, UserState, currentSkillLevel, GradeOpts, segments.First()).ToTrainingList();
                }
            }
            // If no block exists, trains the first segment at or below the current skill, else the
            // whole score part.
            foreach (ScoreSegment segment in ScorePart.Segments)
            {
                if (UserState.GetPlayableSkillLevel(segment) <= currentSkillLevel)
                {
                    return new TrainPlayablePassingLevel(Context, UserState, currentSkillLevel, GradeOpts, segment).ToTrainingList();
                }
            }
            return new TrainPlayablePassingLevel(Context, UserState, currentSkillLevel, GradeOpts, ScorePart).ToTrainingList();
        }

        /// <summary>
        /// Sorts the caller's list in place by descending weight and returns only the top block;
        /// weights 0.2 and 0.7 pick the 0.7 block.
        /// </summary>
        private List<IPlayableTrainer> SelectFirstBlockByWeight(List<PracticeBlocks> practiceBlocks)
        {
            if (!practiceBlocks.Any())
            {
                return new List<IPlayableTrainer>();
            }
            practiceBlocks.Sort((a, b) => b.Weight.CompareTo(a.Weight));
            ZContexts.Information(
                Log, "[TRAIN] {level} PARTS {count} = {parts}", practiceBlocks.First().Target, practiceBlocks.Count, 
                practiceBlocks.Select(s => s.Chunks.Count + ": " + s.Weight));
            return new List<IPlayableTrainer> { practiceBlocks.First() };
        }
    }
}
