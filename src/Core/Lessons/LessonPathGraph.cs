/*
 * Builds an in-memory lesson from a flat list of path nodes and counts how many of a step's
 * challenges a learner's progress has starred. Nodes become steps in list order, and each step
 * carries its challenges' ids and passing levels. The counting helpers match each challenge to the
 * first progress record with the same id. They then ask the star rating whether that record's best
 * cleared level earns a star against the passing level.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons;

/// <summary>
/// One node of a lesson path.
/// </summary>
public sealed class LessonPathNode
{
    public int Order { get; set; }

    public string StepId { get; set; } = "";

    public string Title { get; set; } = "";

    public string Path { get; set; } = "";

    public List<LessonPathChallenge> Challenges { get; set; } = [];

    public int ChallengeRequirement { get; set; }

    /// <summary>Materializes the node as a lesson step.</summary>
    public LessonStep ToStep()
    {
        var step = new LessonStep
        {
            Id = StepId,
            Order = Order,
            ChallengeRequirement = ChallengeRequirement
        };
        foreach (var challenge in Challenges)
        {
            // Only the id and passing level carry over; the node's Title and Path are not copied
            // into the step.
            step.Challenges.Add(new LessonChallenge { Id = challenge.ChallengeId, PassingLevel = challenge.PassingLevel });
        }

        return step;
    }
}

public sealed class LessonPathChallenge
{
    public string ChallengeId { get; set; } = "";

    public SkillLevel PassingLevel { get; set; }
}

public static class LessonPath
{
    /// <summary>The lesson the nodes describe.</summary>
    public static Lesson ToLesson(string lessonId, IReadOnlyList<LessonPathNode> nodes)
    {
        var lesson = new Lesson { Id = lessonId };
        // Steps are added in node order, and their Order values come straight from the nodes
        // without renumbering.
        foreach (var node in nodes)
        {
            lesson.Steps.Add(node.ToStep());
        }

        return lesson;
    }

    /// <summary>How many of the step's challenges the progress has starred.</summary>
    public static int CompletedChallengeCount(LessonStep step, LessonProgress? progress)
    {
        // With no progress nothing counts as starred, so HasMetRequirement holds only when the
        // required count is zero or less.
        if (progress is null)
        {
            return 0;
        }

        var completed = 0;
        foreach (var challenge in step.Challenges)
        {
            // When several records share an id, the first one found decides.
            var recorded = progress.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
            if (StarRating.Stars(challenge.PassingLevel, recorded?.BestClearedLevel()) > 0)
            {
                completed++;
            }
        }

        // A step with three challenges, two of them starred, returns 2: this meets a requirement
        // of 2 but not 3.
        return completed;
    }

    /// <summary>Whether the step's own star is earned — its required challenges met.</summary>
    public static bool HasMetRequirement(LessonStep step, LessonProgress? progress) =>
        CompletedChallengeCount(step, progress) >= StarRating.RequiredChallenges(step);

    /// <summary>The step's challenges the learner hasn't starred yet.</summary>
    public static List<LessonChallenge> UnmetChallenges(LessonStep step, LessonProgress? progress)
    {
        var unmet = new List<LessonChallenge>();
        foreach (var challenge in step.Challenges)
        {
            // Unlike the count above, null progress is not short-circuited here, and each
            // challenge is rated with no recorded level.
            var recorded = progress?.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
            // This test is the complement of the counting test, so for non-null progress, unmet
            // plus completed equals the step's challenge count.
            if (StarRating.Stars(challenge.PassingLevel, recorded?.BestClearedLevel()) <= 0)
            {
                unmet.Add(challenge);
            }
        }

        return unmet;
    }
}
