/*
 * Builds lesson stubs from web page stubs whose ItemId starts with "lessons/", turning each page
 * path into a lesson and an optional step, and caching lessons by id so pages of one lesson share
 * one stub. GetStubs first builds the lessons, then links each lesson's score pages to the lesson
 * page, then runs LoadReferencedChallengeIds. That method fills ReferencedChallengeIds with the
 * existing LessonChallenge ids that are missing from this run's stubs but still used by
 * UserScoreSession or LessonProgressChallenge rows. The static KeepReferencedChallenges and
 * KeepReferencedSteps take that set and add such existing challenges and steps back into a wanted
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Lessons.Seed;

public class LessonsSeed : DataSeed<Lesson, LessonStub>
{
    public override bool StubOnClient => true;

    // IDs of LessonChallenges that are no longer planned but are still referenced by learner-owned rows
    // (UserScoreSession / LessonProgressChallenge).
    public HashSet<string> ReferencedChallengeIds { get; } = new(StringComparer.Ordinal);

    protected override IZQueryable<Lesson> FetchQuery()
    {
        // Steps is fetched twice so each ThenFetch chain starts from its own Fetch: one chain
        // loads the challenges, the other loads quiz, then questions, then answers.
        var query = base.FetchQuery()
            .Fetch(l => l.WebPageContent)
            .Fetch(l => l.Steps)
            .ThenFetch<Lesson, LessonStep, List<LessonChallenge>>(s => s.Challenges)
            .Fetch(l => l.Steps)
            .ThenFetch<Lesson, LessonStep, Quiz>(s => s.Quiz)
            .ThenFetch<Lesson, Quiz, List<Question>>(q => q.Questions)
            .ThenFetch<Lesson, Question, List<QuestionAnswer>>(q => q.Answers);

        return query;
    }

	protected override async Task Exec()
	{
		await base.Exec();
		// Runs after base.Exec and is given the same Stubs list.
		await TuneLib.WebPageSeed.RederiveLessonCourses(Stubs);
	}

    public List<LessonStub> StubLessons()
    {
        // These page fixes run on every call, including calls that return early from the cache
        // below.
        PracticeLessons.ClearHandsSeparateFlags();
        foreach (var webPage in TuneLib.WebPageSeed.Stubs)
        {
            WebPageContent.EnsureCanonicalPianoBoundary(webPage.ItemId);
        }
        // Once _lessons holds entries, the cached lessons are returned and no pages are parsed
        // again.
        if (_lessons.Any()) return _lessons.Values.ToList();

        // Sorting by slash count puts "lessons/a" (one slash) ahead of "lessons/a/b" (two
        // slashes), so a lesson's own page is handled before its step pages. Distinct drops the
        // repeats that arise because every page of one lesson returns the same cached LessonStub.
        return TuneLib.WebPageSeed.Stubs
            .Where(l => l.ItemId.StartsWith("lessons/"))
            .OrderBy(l => l.ItemId.Count(c => c == '/'))
            .ThenBy(l => l.ItemId, StringComparer.Ordinal)
            .Select(StubLessonFromPage)
            .Distinct()
            .ToList();
    }

    private LessonStub StubLessonFromPage(WebPageContentStub webPage)
    {
        // For "lessons/piano/intro" the segments become [piano, intro]: lesson "piano" is stubbed
        // without a page, and "intro" becomes a step. For "lessons/piano" only [piano] is left, so
        // the page is passed in as the lesson's own page.
        var segments = webPage.ItemId.Split('/').ToList();
        segments.RemoveAt(0); // lessons
        if (!segments.Any()) throw new SystemException("Invalid lesson web page " + webPage.ItemId);
        var lesson = StubLesson(segments.First(), segments.Count == 1 ? webPage : null);
        segments.RemoveAt(0);
        if (segments.Any())
        {
            // Past two segments this only logs a warning; the first segment after the lesson id is
            // still used as the step, and the rest are ignored.
            if (segments.Count > 1) ZContexts.Warning(Log, "Lesson has too many path parts {path}", webPage.ItemId);
            var stepPath = segments.First();
            // A step is stubbed only when the page has no redirect and the lesson declares that
            // relative step.
            if (string.IsNullOrEmpty(webPage.RedirectToPath) && lesson.DeclaresRelativeStep(stepPath))
            {
                StubLessonStep(lesson, stepPath, webPage);
            }
        }

        return lesson;
    }

    private LessonStepStub StubLessonStep(LessonStub lesson, string path, WebPageContentStub webPage)
    {
        // Step ids are the lesson id, a slash, and the step path, for example "piano/intro".
        var id = lesson.ItemId + "/" + path;
        // An existing step with the same id is reused, so a page that is seen again adds no second
        // step.
        var step = lesson.Steps.FirstOrDefault(s => s.ItemId == id);
        if (step == null)
        {
            lesson.Steps.Add(step = new LessonStepStub(Context, id, lesson, webPage));
        }
        return step;
    }
    
    /// <summary>
    /// Keyed by the lesson id, which is the segment after "lessons/", and kept for the life of this
    /// seed object.
    /// </summary>
    private readonly Dictionary<string, LessonStub> _lessons = new();

    private LessonStub StubLesson(string id, WebPageContentStub webPage)
    {
        if (!_lessons.TryGetValue(id, out var lesson))
        {
            _lessons[id] = lesson = new LessonStub(Context, id, webPage);
        }
        else if (webPage != null)
        {
            // A lesson first created from a step page has no page of its own; its lesson page
            // fills that in later.
            lesson.WebPage = webPage;
        }
        return lesson;
    }

    protected override async Task<List<LessonStub>> GetStubs()
    {
        var lessons = StubLessons();
        foreach (var lesson in lessons)
        {
            var pages = new HashSet<string>();
            foreach (var step in lesson.Steps)
            {
                foreach (var challenge in step.Challenges)
                {
                    // The pages set makes sure each score page is linked only once per lesson, and
                    // a score page that is the lesson's own page is skipped.
                    var page = TuneLib.WebPageSeed.FindScore(challenge.Score, challenge.ScorePart.Id);
                    if (pages.Add(page.ItemId) && page.ItemId != lesson.WebPage.ItemId)
                        await page.SetBothRelated(Context, "Used in These Lessons...", "Music in This Lesson...", lesson.WebPage);
                }
            }
        }
        // This must run after the lessons are built, because it reads their challenge ids.
        await LoadReferencedChallengeIds(lessons);
        return lessons;
    }

    // A UserScoreSession/LessonProgressChallenge row whose lesson challenge is no longer planned still
    // references that challenge. Record which such challenges are referenced so they can be kept.
    private async Task LoadReferencedChallengeIds(List<LessonStub> lessons)
    {
        // Cleared first so that ids from an earlier run don't carry over.
        ReferencedChallengeIds.Clear();

        // 1. All challenge ids the plan re-stubs this run.
        var stubIdList = lessons
            .SelectMany(l => l.Steps)
            .SelectMany(s => s.Challenges)
            .Select(c => c.ItemId)
            .ToHashSet(StringComparer.Ordinal)
            .ToList();

        // 2. Which existing LessonChallenge rows are missing from the stub list? Their IDs may still live on learner rows.
        var existingIds = await Context.QueryFor<LessonChallenge>()
            .Filter(c => !stubIdList.Contains(c.Id))
            .Choose(c => c.Id)
            .LoadScalarsAsync();
        // When every stored challenge is still stubbed, the set stays empty and the two
        // learner-table queries are skipped.
        if (existingIds.Count == 0) return; // nothing dropped — nothing to check.

        var droppedIds = existingIds.ToList();

        // 3. Which of those still have session data attached?
        var sessionIds = await Context.QueryFor<UserScoreSession>()
            .Filter(s => s.LessonChallengeId != null && droppedIds.Contains(s.LessonChallengeId))
            .Choose(s => s.LessonChallengeId)
            .LoadScalarsAsync();

        var progressIds = await Context.QueryFor<LessonProgressChallenge>()
            .Filter(p => droppedIds.Contains(p.ChallengeId))
            .Choose(p => p.ChallengeId)
            .LoadScalarsAsync();

        // Null or empty ids from either query are skipped. The ordinal set merges any id that
        // shows up in both tables, so it is counted once.
        foreach (var id in sessionIds!)
            if (!string.IsNullOrEmpty(id)) ReferencedChallengeIds.Add(id);
        foreach (var id in progressIds)
            if (!string.IsNullOrEmpty(id)) ReferencedChallengeIds.Add(id);

        if (ReferencedChallengeIds.Count > 0)
            ZContexts.Warning(Log,
                "[LESSON] keeping {count} challenge(s) still referenced by learner rows: {ids}",
                ReferencedChallengeIds.Count, ReferencedChallengeIds);
    }

    /// <summary>
    /// Re-stub challenges that existing lesson progress still references.
    /// </summary>
    public static List<LessonChallenge> KeepReferencedChallenges(
        IReadOnlyList<LessonChallenge> existing,
        List<LessonChallenge> wanted,
        HashSet<string> referencedIds)
    {
        // With nothing referenced, wanted is returned as it is; otherwise the same list is changed
        // in place and returned.
        if (referencedIds.Count == 0) return wanted;
        var stubIdList = wanted.Select(c => c.Id).ToHashSet(StringComparer.Ordinal);
        foreach (var challenge in existing)
        {
            // Example: wanted [A], existing [A, B, C], referenced {C}: A is already wanted, B is
            // dropped, and C is appended, giving [A, C]. Adding to stubIdList stops a repeated
            // existing id from being appended twice.
            if (stubIdList.Contains(challenge.Id)) continue;
            if (referencedIds.Contains(challenge.Id))
            {
                wanted.Add(challenge);
                stubIdList.Add(challenge.Id);
            }
        }
        return wanted;
    }

    /// <summary>
    /// Re-stub steps that hold referenced challenges.
    /// </summary>
    public static List<LessonStep> KeepReferencedSteps(
        IReadOnlyList<LessonStep> existing,
        List<LessonStep> wanted,
        HashSet<string> referencedIds)
    {
        if (referencedIds.Count == 0) return wanted;
        var stubIdList = wanted.Select(s => s.Id).ToHashSet(StringComparer.Ordinal);
        foreach (var step in existing)
        {
            if (stubIdList.Contains(step.Id)) continue;
            // A step is kept back when any one of its challenges is referenced, even if its other
            // challenges are not.
            if (step.Challenges.Any(c => referencedIds.Contains(c.Id)))
            {
                wanted.Add(step);
                stubIdList.Add(step.Id);
            }
        }
        return wanted;
    }
}
