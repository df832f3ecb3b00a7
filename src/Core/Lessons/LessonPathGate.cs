using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons;

/// <summary>
/// Reads a lesson as the learner walks it, filtering its steps down to the pages already
/// published (<see cref="WebPageExtensions.IsPublishedAt"/>).
/// </summary>
public static class LessonPathGate
{
    /// <summary>
    /// The lesson walked for navigation: the loaded lesson plus a transient view holding
    /// only its published steps.
    /// </summary>
    public static async Task<(Lesson Tracked, Lesson Path)> LoadPath(IZContext context, string lessonId)
    {
        // Tracked is the stored entity for progress writes; the path is a detached copy for
        // gating, so changes to its step list do not reach the stored lesson.
        var (tracked, steps) = await LoadPublishedSteps(context, lessonId);
        return (tracked, PublishedView(tracked, steps));
    }

    private static Lesson PublishedView(Lesson tracked, List<LessonStep> published) =>
        new()
        {
            Context = tracked.Context,
            Id = tracked.Id,
            Title = tracked.Title,
            InstrumentType = tracked.InstrumentType,
            WebPageContentId = tracked.WebPageContentId,
            CompletePageContentId = tracked.CompletePageContentId,
            Steps = published
        };

    public static async Task<(Lesson Tracked, List<LessonStep> Published)> LoadPublishedSteps(IZContext context, string lessonId)
    {
        // Steps are fetched twice so each can pull a separate child collection: challenges and
        // page content.
        var tracked = await DataModelLoader.LoadRequiredDataModelAsync(
            DataModelLoader.QueryForId<Lesson>(context, lessonId)
                .Fetch(l => l.Steps)
            .ThenFetch(s => s.Challenges)
            .Fetch(l => l.Steps)
            .ThenFetch(s => s.WebPageContent));

        var now = ZEnv.Now;
        // The steps the learner walks, in order.
        var published = tracked.Steps
            .Where(s => s.WebPageContent != null && WebPageExtensions.IsPublishedAt(s.WebPageContent.PublishedAt, now))
            .OrderBy(s => s.Order)
            .ToList();
        return (tracked, published);
    }

    /// <summary>
    /// Returns null when the learner has no progress row yet; callers pass that on as an unstarted
    /// attempt.
    /// </summary>
    public static Task<LessonProgress> LoadProgress(IZContext context, string userId, string lessonId) =>
        DataModelLoader.LoadDataModelAsync(context.QueryFor<LessonProgress>()
                .Filter(p => p.UserId == userId && p.LessonId == lessonId)
                .Fetch(p => p.Challenges));

    // A step is reachable only once the progress unlocks it on this path.
    public static void EnsureStepUnlocked(IZContext context, Lesson lesson, LessonProgress? progress, LessonStep step)
    {
        if (!At(context, progress, lesson).IsStepUnlocked(lesson, step))
        {
            throw new ParameterZException(context,
                $"Finish the step before \"{step.Id}\" to unlock it.");
        }
    }

    // A lesson finishes only once its last challenge-bearing step has earned a star,
    // unless the progress is already complete.
    public static void EnsureLessonFinished(IZContext context, Lesson lesson, LessonProgress? progress)
    {
        // Checked again here since this gate can be called apart from the mutation.
        PracticeLessons.RefuseRetired(context, lesson.Id);
        // Steps with no required challenges are skipped, so the last challenge-bearing step may
        // sit before later steps.
        var last = lesson.Steps
            .Where(s => StarRating.RequiredChallenges(s) > 0)
            .OrderBy(s => s.Order)
            .LastOrDefault();
        // A lesson with no required challenges can always be completed.
        if (last is null)
        {
            return;
        }

        var attempt = At(context, progress, lesson);
        // An already complete progress passes, so completing twice does not throw.
        if (attempt.IsComplete || attempt.GetStepStars(last) > 0)
        {
            return;
        }

        throw new ParameterZException(context,
            "Finish the lesson's last challenge before completing it.");
    }

    // The lookup target for an unstarted attempt.
    private static LessonProgress At(IZContext context, LessonProgress? progress, Lesson lesson) =>
        progress ?? new LessonProgress { Context = context, LessonId = lesson.Id };
}
