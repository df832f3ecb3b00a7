using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using static IZ.Core.Data.DataModelLoader;

namespace Veldetro.Core.Grading.Training.Trainers;

public class ScorePartTrainingPlan : IZ.Core.Data.ModelId
{
    [ApiFormat("Score")]
    public Task<ScorePlayableTrainingStep[]> GetSteps()
    {
        // Steps load by this plan's id and are ordered by Number.
        return ResolveArray<ScorePlayableTrainingStep>(Id, nameof(Steps), nameof(ScorePlayableTrainingStep.ScorePartTrainingPlanId), q => SortAsc(q, s => s.Number));
    }

    public List<ScorePlayableTrainingStep> Steps { get; set; } = new();

    /// <summary>
    /// How many skill levels to demote a player when they are not preparing well
    /// </summary>
    public int WarmUpSkillLevels { get; set;  }

    /// <summary>
    /// The introduction levels packed version for storage in a DB
    /// </summary>
    [ApiDocs("DB packed setting with the intro levels used by this song")]
    public int? IntroLevelsVal { get; set; }

    /// <summary>
    /// The levels in which each part should be introduced
    /// <para>(note: the last setting will be applied to all levels above it in difficulty)</para>
    /// </summary>
    internal SkillLevel[] IntroLevels => IntroLevelsVal == null ? SkillLevels.DefaultIntros : SkillLevels.UnpackIntroductionLevels((int)IntroLevelsVal);

    internal ScorePart ScorePart { get; set; }

    /// <summary>
    /// ScorePart must be set here before any plan method, since they all read its segments or
    /// playable id.
    /// </summary>
    internal ScorePartTrainingPlan BeginTraining(ScorePart scorePart)
    {
        // Fill in facts
        ScorePart = scorePart;

        return this;
    }

    /// <summary>
    /// This is the general plan: introduce each segment at the given levels, then train the whole score to upper intermediate
    /// </summary>
    /// <returns>the object</returns>
    internal ScorePartTrainingPlan DefaultPlan(params SkillLevel[] introLevels)
    {
        IntroLevelsVal = SkillLevels.PackIntroductionLevels(introLevels);
        // Segment steps come first, then one whole-part step, so the whole part is trained only
        // after every segment has been introduced.
        return IntroduceEachSegmentToLevel(SkillLevel.TotalBeginner, introLevels).TrainWholeScoreTo(SkillLevel.UpperIntermediate);
    }

    /// <summary>
    /// This is the plan for playing the whole score only once, starting and passing at upper intermediate
    /// </summary>
    internal ScorePartTrainingPlan ImprovPlan()
    {
        IntroLevelsVal = SkillLevels.PackIntroductionLevels(Array.Empty<SkillLevel>());
        // The single whole-part step starts at the level it must pass, so there is no climb within
        // the step.
        CreateStep(SkillLevel.UpperIntermediate, ScorePart.PlayableId).StartingLevel = SkillLevel.UpperIntermediate;
        return this;
    }

    internal ScorePartTrainingPlan IntroduceEachSegmentToLevel(SkillLevel finalLevel, Func<ScoreSegment, SkillLevel[]> getLevels)
    {
        // Only the first segment's levels are packed for storage, so a per-segment getLevels that
        // varies is not fully captured by IntroLevelsVal.
        IntroLevelsVal = SkillLevels.PackIntroductionLevels(getLevels(ScorePart.Segments.First()));
        foreach (ScoreSegment segment in ScorePart.Segments)
        {
            var introducedLevels = getLevels(segment).ToList();
            // The final level is appended after the intro levels, so each segment gets one step
            // per intro level plus one at the final level, e.g. intros [A, B] give three steps
            // ending at the final level.
            introducedLevels.Add(finalLevel);

            // turn "melody intro" into a step flag.
            var flags = TrainingStepFlags.None;
            // Remove drops only the first MelodyIntro; it becomes a flag on the segment's first
            // step rather than a step of its own.
            if (introducedLevels.Remove(SkillLevel.MelodyIntro))
            {
                flags |= TrainingStepFlags.MelodyIntro;
            }

            for (int i = 0; i < introducedLevels.Count; i++)
            {
                CreateStep(introducedLevels[i], segment.PlayableId, i == 0 ? flags : TrainingStepFlags.None);
            }
        }
        return this;
    }

    internal ScorePartTrainingPlan IntroduceEachSegmentToLevel(SkillLevel finalLevel, params SkillLevel[] introLevels)
    {
        // The same intro levels are used for every segment.
        return IntroduceEachSegmentToLevel(finalLevel, segment => introLevels);
    }

    internal ScorePartTrainingPlan TrainEachSegmentTo(SkillLevel finalLevel)
    {
        foreach (ScoreSegment segment in ScorePart.Segments)
        {
            CreateStep(finalLevel, segment.PlayableId);
        }
        return this;
    }

    internal ScorePartTrainingPlan TrainWholeScoreTo(SkillLevel level)
    {
        CreateStep(level, ScorePart.PlayableId);
        return this;
    }

    private ScorePlayableTrainingStep CreateStep(SkillLevel level, string playableId, TrainingStepFlags flags = TrainingStepFlags.None)
    {
        var step = IZ.Core.Contexts.ZContexts.CreateModelId<ScorePlayableTrainingStep>(this.Context);
        // Numbers follow insertion order starting at zero, so the order in which the plan methods
        // are chained is the order of training; GetSteps sorts by this value.
        step.Number = Steps.Count;
        step.PlayableId = playableId;
        step.PassingLevel = level;
        // Flags are ORed onto whatever the new model already holds instead of replacing it.
        step.Flags |= flags;
        Steps.Add(step);
        return step;
    }
}
