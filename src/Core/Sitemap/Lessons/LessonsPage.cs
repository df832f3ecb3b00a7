/*
 * Maps lesson URLs to pages that are loaded on demand. LessonsPage keeps one preview child per
 * lesson, filled in lite form by LoadLessonList or in full by EnsureFullLessonPage, which reads
 * the lesson with one retry. Whenever a preview receives a lesson, it rebuilds its children: one
 * play step per lesson step, then a completion page. Lookups compare against each child's segment,
 * the last slash-separated part of its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Seed;

namespace Veldetro.Core.Sitemap.Lessons;

public class LessonsPage : TuneSitePage<LessonsSubPage>
{
    public LessonsPage(IZContext context) : base(context, TuneSiteCategory.Lessons, "Lessons")
    {
        AddSubPage(new BrowseLessonsPage(this));
    }

    // Resolves the lesson preview named by the first path component and,
    // when a second one is given, the matching play step (else the preview).
    public override async ZTask<LessonsSubPage> LoadSubPageData(params string[] subComponents)
    {
        // Empty input returns null. For ["intro", "step-2"], the intro preview is refreshed and
        // step-2 is looked up among its children; a miss (null) falls back to the preview itself.
        if (subComponents.Any()) {
            var preview = await EnsureFullLessonPage(subComponents[0]);
            if (subComponents.Length >= 2) {
                return preview.EnsurePlayPage(subComponents[1]) as LessonsSubPage ?? preview;
            }
            return preview;
        }
        return null;
    }

    // Adds or refreshes the preview child for a lesson; throws when
    // the lesson cannot be loaded.
    private async ZTask<PreviewLessonsPage> EnsureFullLessonPage(string lessonId)
    {
        
        // The match is on the last id segment, so lessonId must be that segment. The lesson is
        // loaded again even when a preview already exists.
        var existing = SubPages.FirstOrDefault(p => p.PathComponent == lessonId) as PreviewLessonsPage;
        var lessonData = await LoadLessonData(lessonId);
        if (existing == null) {
            AddSubPage(existing = new PreviewLessonsPage(this, lessonData));
        } else {
            // The step and completion pages are built anew from the full data, as the list's lite
            // entry has neither steps nor a completion page id.
            existing.SetLesson(lessonData);
        }
        return existing;
    }

    private async ZTask<Lesson> LoadLessonData(string lessonId)
    {
        Veldetro.Core.Lessons.Seed.PracticeLessons.RefuseRetired(Context, lessonId);
        try {
            // The first attempt goes through Cache(). Any exception is logged and the lesson is
            // read once more through Execute(); a second failure is logged and rethrown with its
            // original stack.
            return await Context.BeginRequest<LessonQuery>().GetLesson(lessonId).Cache();
        } catch (Exception e) {
            Log.Warning(e, "[LESSON] {id} did not load; reading it once more", lessonId);
        }

        try {
            return await Context.BeginRequest<LessonQuery>().GetLesson(lessonId).Execute();
        } catch (Exception e) {
            Log.Error(e, "[LESSON] {id} could not be read twice; the lesson cannot open", lessonId);
            throw;
        }
    }

    public async ZTask<List<Lesson>> LoadLessonList()
    {
        // Previews are added only for lessons not yet present. Existing previews keep their data,
        // so a full lesson loaded earlier is not replaced by its lite entry.
        var lids = await Context.BeginRequest<LessonQuery>().GetLessons().Cache("Lite");
        var result = new List<PreviewLessonsPage>();
        foreach (var lessonData in lids) {
            var existing = SubPages.FirstOrDefault(p => p.PathComponent == lessonData.Id) as PreviewLessonsPage;

            if (existing == null) {
                AddSubPage(existing = new PreviewLessonsPage(this, lessonData));
            }
            
            result.Add(existing);
        }
        return lids;
    }
}

public class LessonsSubPage : TuneSubPage
{
    protected override string SubPageSuffix => "LessonsPage";

    public LessonsPage LessonsPage { get; private set; }

    protected LessonsSubPage(LessonsPage sitePage, LessonsSubPage parent = null) : base(sitePage, parent)
    {
        LessonsPage = sitePage;
    }
}

public abstract class LessonsSubPage<TData> : LessonsSubPage where TData : IZ.Core.Data.IItemizable
{
    public TData Data;

    /// <summary>
    /// For an id such as "lessons/intro" the segment is "intro"; an id without a slash is used
    /// whole.
    /// </summary>
    public override string PathComponent => Data.ItemId.Split('/').Last();
    
    protected LessonsSubPage(LessonsPage sitePage, LessonsSubPage subPage, TData data) : base(sitePage, subPage) { Data = data; }
    protected LessonsSubPage(LessonsSubPage subPage, TData data) : base(subPage.LessonsPage, subPage) { Data = data; }
    protected LessonsSubPage(LessonsPage subPage, TData data) : base(subPage, null) { Data = data; }
}

public class PlayStepLessonsPage : LessonsSubPage<LessonStep>
{
    public Lesson Lesson { get; }
    public PlayStepLessonsPage(PreviewLessonsPage parent, LessonStep data) : base(parent.LessonsPage, parent, data) { 
        // This is read from the parent at construction, which is why SetLesson assigns Data before
        // it builds the steps.
        Lesson = parent.Data;
    }
}

public class LessonCompletePage : LessonsSubPage<Lesson>
{
    /// <summary>
    /// Named by the last segment of the completion content id rather than of the lesson id.
    /// </summary>
    public override string PathComponent => Data.CompletePageContentId.Split('/').Last();
    public LessonCompletePage(LessonsPage lp, Lesson fullLesson) : base(lp, fullLesson) { }
}

public class PreviewLessonsPage : LessonsSubPage<Lesson>
{
    /// <summary>
    /// Builds a new list on each call, filtered to step pages, so the completion page is left out.
    /// </summary>
    public List<PlayStepLessonsPage> Steps { get { return SubPages.OfType<PlayStepLessonsPage>().ToList(); } }
    public TuneSubPage EnsurePlayPage(string slug)
    {
        // Searches every child, so a slug naming the completion page is found too. A miss is
        // logged and returns null.
        var slp = SubPages.FirstOrDefault(p => p.PathComponent == slug);
        if (slp == null) {
            Log.Warning("[PAGE] play step {slug} not found among {pages}", slug, SubPages.Select(p => p.PathComponent));
        }
        return slp;
    }
    
    public PreviewLessonsPage(LessonsPage lp, Lesson fullLesson) : base(lp, fullLesson)
    { 
        SetLesson(fullLesson);
    }

    public void SetLesson(Lesson fullLesson)
    {
        Data = fullLesson;
        // Clearing first keeps repeated calls from stacking old steps beside new ones. The
        // completion page is added last, after every step.
        SubPages.Clear();
        foreach (var step in fullLesson.Steps) {
            var slp = new PlayStepLessonsPage(this, step);
            AddSubPage(slp);
        }
        AddSubPage(new LessonCompletePage(LessonsPage, fullLesson));
    }
}
