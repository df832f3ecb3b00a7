/*
 * Records a signed-in learner's place in a lesson through two API mutations: moving to a step, and
 * completing the lesson. Each one finds the learner from the current identity, refuses retired
 * lessons, loads the lesson's published path and the learner's progress, and checks a gate. Both
 * then call one shared private method. That method creates the progress record if there is none,
 * emits step-transition metrics from the old pointer to the new one, and moves the pointer last.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Auth;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Users;

namespace Veldetro.Core.Lessons;

public class LessonMutation : ZMutationBase
{
    public LessonMutation(IZContext context) : base(context)
    {
    }

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<LessonProgress> SetLessonComplete(string lessonId) =>
        Result<LessonProgress>(nameof(SetLessonComplete), _ => SetLessonComplete(TuneEnv.GetTuneUser(Context.CurrentIdentity), lessonId), lessonId);

    [ApiAuthorize(ZPolicy.VirtualUser)]
    public IZResult<LessonProgress> SetLessonProgressStep(string lessonStepId) =>
        Result<LessonProgress>(nameof(SetLessonProgressStep), _ => SetLessonProgress(TuneEnv.GetTuneUser(Context.CurrentIdentity), lessonStepId), lessonStepId);

    private async Task<LessonProgress> SetLessonComplete(TuneUser user, string lessonId)
    {
        PracticeLessons.RefuseRetired(Context, lessonId);
        var (tracked, path) = await LessonPathGate.LoadPath(Context, lessonId);
        var progress = await LessonPathGate.LoadProgress(Context, user.Id, tracked.Id);
        // Refuse to mark a lesson complete unless its last challenge was played.
        LessonPathGate.EnsureLessonFinished(Context, path, progress);
        // A null step is passed for completion, so the shared method records the transition and
        // then clears the pointer to order -1.
        return await SetLessonProgress(user, tracked, path, progress, null);
    }

    private async Task<LessonProgress> SetLessonProgress(TuneUser user, string lessonStepId)
    {
        PracticeLessons.RefuseRetired(Context, lessonStepId);
        // The filter admits the step only when its page content has a publish time earlier than
        // the current UTC time.
        var step = await DataModelLoader.LoadRequiredDataModelAsync(
            DataModelLoader.QueryForId<LessonStep>(Context, lessonStepId)
                .Fetch(l => l.WebPageContent)
                .Filter(p => p.WebPageContent.PublishedAt != null && p.WebPageContent.PublishedAt < DateTime.UtcNow));
        var (tracked, path) = await LessonPathGate.LoadPath(Context, step.LessonId);
        // The path view holds only published steps; use its copy of the step when present.
        var pathStep = path.Steps.FirstOrDefault(s => s.Id == step.Id) ?? step;
        var progress = await LessonPathGate.LoadProgress(Context, user.Id, tracked.Id);
        // The unlock check runs on the path view, which holds only published steps, so unpublished
        // steps of the stored lesson play no part.
        LessonPathGate.EnsureStepUnlocked(Context, path, progress, pathStep);
        return await SetLessonProgress(user, tracked, path, progress, pathStep);
    }

    private async Task<LessonProgress> SetLessonProgress(TuneUser user, Lesson tracked, Lesson path, LessonProgress? progress, LessonStep step)
    {
        // A pointer exists only for stored progress whose order is 0 or more; null progress gives
        // no pointer and previousOrder -1.
        var hadPointer = progress is { CurrentStepOrder: not < 0 };
        var previousOrder = progress?.CurrentStepOrder ?? -1;
        // Uses the loaded CurrentStep when its order still matches the stored order, otherwise
        // looks up the step of that order on the published path, which can yield null.
        var previousStep = hadPointer && progress is not null
            ? (progress.CurrentStep is { } current && current.Order == previousOrder
                ? current
                : path.Steps.FirstOrDefault(s => s.Order == previousOrder))
            : null;

        // Creating the record before the loop keeps progress non-null for IncrementMetric.
        if (progress is null)
        {
            await Context.Data.AddAsync(progress = new LessonProgress { Context = Context, User = user, Lesson = tracked });
        }

        var traffic = AuthMutation.TrafficTags(Context, user, null);
        foreach (var (name, tags) in LessonStepMetrics.Events(tracked.Id, previousStep, previousOrder, hadPointer, step))
        {
            // A traffic type set by the event wins; the learner's traffic type fills in only when
            // the event has none.
            if (!tags.ContainsKey("traffic_type"))
            {
                tags["traffic_type"] = traffic["traffic_type"];
            }

            progress.IncrementMetric(name, 1, tags);
        }

        // The pointer moves after the metrics because the events are worked out from the previous
        // position; a null step leaves CurrentStepOrder at -1.
        progress.CurrentStep = step;
        progress.CurrentStepId = step?.Id;
        progress.CurrentStepOrder = step?.Order ?? -1;

        return progress;
    }
}
